/*
 * Runs the game from the console: Main builds the scene for the starting state named in the first
 * argument, lets two frames pass, then hands each input line to Do until input ends. Do turns a
 * line into engine actions through EngineHost (frames of the game clock, an Escape key, touches)
 * or into printouts of the screen and of the game's state. Each object is found by a path below
 * the menu on screen, looked up afresh for every command, so a path can stop resolving once the
 * screen changes. A missing argument or an unreadable number prints the usage line and the loop
 * goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, then reads commands, one a line, and plays the engine's part.
/// </summary>
public static class Player
{
	const string Usage = "Commands: wait S | back | tap OBJECT [METHOD] | press OBJECT | release OBJECT | show [OBJECT] | ads ready|none";

	/// <summary>
	/// PlayerPrefs keys that the state printout reads with GetInt.
	/// </summary>
	static readonly string[] Progress = "makeUp dressUp photoShot shopingStore cashCounter isGirlSet isMakeUpDone RateUs RemoveAds".Split(' ');

	// The menu on screen: the only one that is active.
	public static BaseMenu Menu => UnityEngine.Object.FindObjectOfType<BaseMenu>();

	public static void Main(string[] args)
	{
		// The argument must spell a GameState member exactly; with no argument the game opens on
		// StartGameScene.
		Start(args.Length > 0 ? Enum.Parse<GameManager.GameState>(args[0]) : GameManager.GameState.StartGameScene);
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Echoing only redirected, non-blank input keeps a piped transcript readable without
			// doubling what a typist sees.
			if (Console.IsInputRedirected && line.Trim().Length > 0)
				Console.WriteLine("> " + line);
			Do(line);
		}
	}

	public static void Start(GameManager.GameState initialState)
	{
		Scene.Build(initialState);
		// Two frames at 0.02 s: in the first, MenuManager.Start pushes the initial menu and its
		// clone appears; the clone was not in that frame's list of behaviours, so its own Start
		// runs only in the second frame.
		EngineHost.Run(2 * EngineHost.FrameTime);
	}

	public static void Do(string line)
	{
		// Removing empty entries lets repeated spaces pass; a blank line gives no words and
		// matches the empty case.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "":
					break;
				case "wait":
					// Seconds are parsed with the invariant culture, so "0.5" works on any locale;
					// 0.5 s becomes 25 frames, and 0 still runs one.
					EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "back":
					// The key reads as down only in the next frame, so the one frame from Run(0f)
					// is where BaseMenu.Update sees Escape.
					EngineHost.PressKey(KeyCode.Escape);
					EngineHost.Run(0f);
					break;
				case "tap":
					Tap(words[1], words.Length > 2 ? words[2] : null);
					break;
				case "press":
				case "release":
					GameObject target = Find(words[1]);
					if (target != null)
						Landed(words[0] == "press" ? EngineHost.Press(target) : EngineHost.Release(target), words[1]);
					break;
				case "show":
					if (words.Length > 1)
						Show(Find(words[1]), "");
					else
						Show();
					break;
				case "ads":
					// Any word but "ready" turns rewarded videos off; with no word, words[1]
					// throws and the usage line prints.
					ConsoliAds.Instance.rewardedVideoReady = words[1] == "ready";
					Console.WriteLine("Rewarded video " + (ConsoliAds.Instance.rewardedVideoReady ? "ready" : "not ready"));
					break;
				default:
					Console.WriteLine(Usage);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// Only these three exception types are turned into the usage line; any other
			// propagates out of Do.
			Console.WriteLine(Usage);
		}
	}

	// OBJECT is a path below the menu on screen, or "." for the menu itself.
	static GameObject Find(string path)
	{
		BaseMenu menu = Menu;
		// With no menu on screen every path fails; "." gives the menu's root, and any other path
		// may hold '/' to go deeper, as "grid/3".
		GameObject found = menu == null ? null : path == "." ? menu.gameObject : menu.transform.Find(path)?.gameObject;
		if (found == null)
			Console.WriteLine("No " + path + " on screen");
		return found;
	}

	static void Landed(bool landed, string path)
	{
		if (!landed)
			Console.WriteLine("The touch on " + path + " does not land");
		// One frame runs whether or not the touch landed.
		EngineHost.Run(0f);
	}

	// Touches the object and, where the touch lands, calls the menu's method as a button's wiring
	// would: with the object where the method takes one, unless the object is the menu itself.
	static void Tap(string path, string methodName)
	{
		BaseMenu menu = Menu;
		GameObject target = Find(path);
		if (target == null)
			return;
		// Touch presses and then releases; it fails when the object is inactive or its
		// BoxCollider2D is disabled, and the method is then not called.
		bool landed = EngineHost.Touch(target);
		if (landed && methodName != null)
		{
			// All public instance overloads with that name, inherited ones included.
			MethodInfo[] methods = menu.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == methodName).ToArray();
			MethodInfo withObject = methods.FirstOrDefault(m => m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(GameObject) }));
			MethodInfo plain = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			// For "." the parameterless overload wins, so the menu is not passed to itself; for
			// any other path the GameObject overload wins and receives the touched object.
			MethodInfo method = path == "." ? plain ?? withObject : withObject ?? plain;
			if (method == null)
				Console.WriteLine(menu.GetType().Name + " has no " + methodName);
			else
			{
				try
				{
					method.Invoke(menu, method == withObject ? new object[] { target } : null);
				}
				catch (TargetInvocationException e)
				{
					// An exception thrown inside the called method is logged, not rethrown, so the
					// command loop survives it.
					Debug.LogException(e.InnerException);
				}
			}
		}
		Landed(landed, path);
	}

	static void Show()
	{
		BaseMenu menu = Menu;
		GameManager game = Singleton<GameManager>.Instance;
		Console.WriteLine("On screen: " + (menu == null ? "nothing" : menu.state.ToString()));
		Console.WriteLine("Stack, top first: " + string.Join(", ", MenuManager.Instance.stack));
		Console.WriteLine("GameManager: " + string.Join(", ", typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
			.Select(f => f.Name + " " + (f.GetValue(game) is int[] items ? string.Join(" ", items) : f.GetValue(game) is UnityEngine.Object o ? (o != null ? o.name : "none") : f.GetValue(game) ?? "none"))));
		Console.WriteLine("Saved: " + string.Join(", ", Progress.Select(key => key + " " + PlayerPrefs.GetInt(key))));
		Console.WriteLine("Particles: LevelCompleted " + (Singleton<ParticleManager>.Instance.LevelCompleted.activeSelf ? "on" : "off"));
	}

	static void Show(GameObject shown, string indent)
	{
		if (shown == null)
			return;
		var facts = new List<string> { shown.activeSelf ? "on" : "off" };
		SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
		if (renderer != null)
			facts.Add("sprite " + (renderer.sprite == null ? "none" : renderer.sprite.name) + ", order " + renderer.sortingOrder + (renderer.color.a < 1f ? ", alpha " + renderer.color.a.ToString("0.##", CultureInfo.InvariantCulture) : ""));
		Image image = shown.GetComponent<Image>();
		if (image != null && image.sprite != null)
			facts.Add("image " + image.sprite.name);
		BoxCollider2D collider = shown.GetComponent<BoxCollider2D>();
		if (collider != null)
			facts.Add(collider.enabled ? "touchable" : "locked");
		// Scale is printed only when x is more than 0.001 away from 1.
		if (Math.Abs(shown.transform.localScale.x - 1f) > 0.001f)
			facts.Add("scale " + shown.transform.localScale);
		// Scene builds every Tweener disabled, so an enabled one is reported as playing.
		facts.AddRange(shown.GetComponents<Tweener>().Where(t => t.enabled).Select(t => t.GetType().Name + " playing"));
		Console.WriteLine(indent + shown.name + ": " + string.Join(", ", facts));
		// Particles show only while they are on.
		foreach (Transform child in shown.transform)
			if (child.gameObject.activeSelf || child.GetComponents<Component>().Length > 1)
				Show(child.gameObject, indent + "  ");
	}
}
