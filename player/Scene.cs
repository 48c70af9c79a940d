using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds what Unity's scene file would hold: the managers, and one inactive prefab per menu whose
/// fields are filled by their types and names with objects that carry what the scripts look up.
/// </summary>
public static class Scene
{
	// Sprites in a sprite array, objects in an object array, buttons in a grid or on a shelf.
	public const int Count = 10;

	static readonly (Type menu, GameManager.GameState state)[] Menus =
	{
		(typeof(Loading), GameManager.GameState.StartGameScene),
		(typeof(CharacterSelectionScene), GameManager.GameState.CharacterSelectionScene),
		(typeof(LevelSelectionScene), GameManager.GameState.LevelSelectionScene),
		(typeof(MakeUpScene), GameManager.GameState.MakeUpScene),
		(typeof(DressUpScene), GameManager.GameState.DressUpScene),
		(typeof(PhotoShoot), GameManager.GameState.PhotoShoot),
		(typeof(ShopingArea), GameManager.GameState.ShopingArea),
		(typeof(CashCounter), GameManager.GameState.cashCounter),
		(typeof(SelectionScene), GameManager.GameState.SelectionScene),
		(typeof(DummyScene), GameManager.GameState.GamePlayScene),
	};

	// Objects that the screens switch on when their time comes start off; so do a screen's way-on
	// buttons (all but the map's).
	static readonly string[] Hidden = "backDialog BG popUp rateUsDialog light nextScene rewardedPopUp label tickArray LevelCompleted viewFinder cameraClick paid creditCard gameEndParticle".Split(' ');

	// Children that the scripts find below an object of that field.
	static readonly Dictionary<string, string> Parts = new Dictionary<string, string>
	{
		["characterOne"] = "name name/Particle",
		["characterTwo"] = "name name/Particle",
		["characterThree"] = "name name/Particle",
		["cheekShade"] = "toolOne toolTwo",
		["eyeShades"] = "toolShade",
		["eyeLash"] = "toolEyeLash",
		["itemInGrid"] = "tick",
	};

	// The dress-up girl's parts, below her body and tagged character.
	static readonly string[] GirlParts = "dress eyeFront eyeLash eyeShades lips hair cheekShades earing necklace shoe bag eyeBlink gift leftHand rightShoulder rightHand eyeBehind".Split(' ');

	static readonly string[] Shelves = { "shoe", "makeUp", "dress", "bag", "gift" };

	public static void Build(GameManager.GameState initialState)
	{
		EngineHost.Clear();
		new GameObject("GameManager").AddComponent<GameManager>().initialState = initialState;
		Fill(new GameObject("SoundManager").AddComponent<SoundManager>());
		Fill(new GameObject("ParticleManager").AddComponent<ParticleManager>());
		new GameObject("MenuManager").AddComponent<MenuManager>().menus = Menus.Select(m => Prefab(m.menu, m.state)).ToArray();
	}

	static BaseMenu Prefab(Type type, GameManager.GameState state)
	{
		var root = new GameObject(type.Name);
		root.SetActive(false);
		var menu = (BaseMenu)root.AddComponent(type);
		menu.state = state;
		Fill(menu);
		switch (menu)
		{
			case ShopingArea shopingArea:
				foreach (string shelf in Shelves)
					Buttons(Make(shelf, root.transform), 0);
				// A tick starts on but unseen, at scale zero, and its TweenScale grows it to full size.
				foreach (GameObject item in shopingArea.itemInGrid)
				{
					GameObject tick = item.transform.Find("tick").gameObject;
					tick.SetActive(true);
					tick.transform.localScale = Vector3.zero;
					tick.GetComponent<TweenScale>().from = Vector3.zero;
					tick.GetComponent<TweenScale>().to = Vector3.one;
				}
				break;
			case CashCounter cashCounter:
				var trigger = cashCounter.laser.AddComponent<WeaponXI_EventTrigger>();
				Fill(trigger);
				trigger.OnPress.AddListener(cashCounter.LaserPress);
				trigger.OnRelease.AddListener(cashCounter.LaserRelease);
				cashCounter.creditCard.GetComponent<TweenPosition>().onFinished.AddListener(cashCounter.HighLightCreditCard);
				// The card answers only once highlighted.
				cashCounter.creditCard.GetComponent<BoxCollider2D>().enabled = false;
				break;
			case MakeUpScene makeUp:
				makeUp.lipstickTool.GetComponent<TweenPosition>().onFinished.AddListener(makeUp.OnLipstickToolComplete);
				break;
			case PhotoShoot photoShoot:
				photoShoot.realLight.GetComponent<TweenPosition>().onFinished.AddListener(photoShoot.MagGotWaySmall);
				break;
		}
		return menu;
	}

	// Fills the owner's empty public fields: objects, object arrays, sprites, clips, components, events.
	static void Fill(MonoBehaviour owner)
	{
		var made = new Dictionary<string, GameObject>();
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			Type type = field.FieldType;
			bool hidden = IsHidden(owner, field.Name);
			object value = null;
			if (type == typeof(GameObject))
				value = Part(owner, made, field.Name);
			else if (type == typeof(GameObject[]))
			{
				var holder = new GameObject(field.Name);
				holder.transform.parent = owner.transform;
				value = Enumerable.Range(0, Count).Select(i => Make(i.ToString(), holder.transform, !hidden, Parts.GetValueOrDefault(field.Name))).ToArray();
			}
			else if (type == typeof(Sprite))
				value = new Sprite(field.Name);
			else if (type == typeof(Sprite[]))
				value = Enumerable.Range(0, Count).Select(i => new Sprite(field.Name + i)).ToArray();
			else if (type == typeof(AudioClip))
				value = new AudioClip(field.Name);
			else if (type == typeof(AudioClip[]))
				value = Enumerable.Range(0, Count).Select(i => new AudioClip(field.Name + i)).ToArray();
			else if (typeof(Component).IsAssignableFrom(type))
			{
				var holder = new GameObject(field.Name);
				holder.transform.parent = owner.transform;
				value = holder.AddComponent(type);
			}
			else if (type == typeof(UnityEvent))
				value = new UnityEvent();
			if (value != null && field.GetValue(owner) == null)
				field.SetValue(owner, value);
		}
	}

	static bool IsHidden(MonoBehaviour owner, string field) =>
		Hidden.Contains(field) || field.StartsWith("button") && !(owner is LevelSelectionScene);

	static GameObject Part(MonoBehaviour owner, Dictionary<string, GameObject> made, string field)
	{
		if (made.TryGetValue(field, out GameObject part))
			return part;
		string parentField = field == "rightHand" ? "rightShoulder" : field == "laser" ? "scanner" : GirlParts.Contains(field) ? "body" : null;
		bool below = parentField != null && owner.GetType().GetField(parentField) != null;
		Transform parent = below ? Part(owner, made, parentField).transform : owner.transform;
		bool hidden = IsHidden(owner, field);
		// The dress-up hierarchy spells the shoulder rightSholder.
		part = made[field] = Make(field == "rightShoulder" ? "rightSholder" : field, parent, !hidden, Parts.GetValueOrDefault(field));
		if (below && GirlParts.Contains(field))
			part.tag = "character";
		if (field.EndsWith("Grid"))
		{
			Buttons(part, 1);
			Make("lock", part.transform).AddComponent<LockItem>();
		}
		return part;
	}

	static void Buttons(GameObject parent, int first)
	{
		for (int i = first; i < first + Count; i++)
			Make(i.ToString(), parent.transform);
	}

	// An object with what the scripts ask of one: renderer, collider, image, animator and tweens
	// (stopped), and particle children (off).
	static GameObject Make(string name, Transform parent, bool active = true, string parts = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent;
		made.SetActive(active);
		made.AddComponent<SpriteRenderer>().sortingOrder = 1;
		made.AddComponent<BoxCollider2D>();
		made.AddComponent<Image>();
		made.AddComponent<Animator>().enabled = false;
		foreach (Type type in new[] { typeof(TweenPosition), typeof(TweenPosition), typeof(TweenScale), typeof(TweenScale), typeof(TweenScale), typeof(TweenAlpha), typeof(TweenRotation) })
			((Tweener)made.AddComponent(type)).enabled = false;
		foreach (TweenPosition position in made.GetComponents<TweenPosition>())
			position.to = new Vector3(0f, 1f, 0f);
		foreach (TweenScale scale in made.GetComponents<TweenScale>())
		{
			scale.from = Vector3.one;
			scale.to = Vector3.one * 1.2f;
		}
		made.GetComponent<TweenAlpha>().to = 1f;
		made.GetComponent<TweenRotation>().to = new Vector3(0f, 0f, 10f);
		foreach (string particle in new[] { "particleOne", "particleTwo" })
		{
			var child = new GameObject(particle);
			child.transform.parent = made.transform;
			child.SetActive(false);
		}
		foreach (string path in (parts ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			int slash = path.LastIndexOf('/');
			Make(path.Substring(slash + 1), slash < 0 ? made.transform : made.transform.Find(path.Substring(0, slash)), false);
		}
		return made;
	}
}
