// Stand-in for the Unity engine, the host's side: what Unity's player loop does, for the console
// player and the tests alone. It runs frames (Start, Update, then due invokes), presses keys,
// delivers touches and clears the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 0.02f;
		static readonly List<(MonoBehaviour target, string method, double due, long order)> pending = new List<(MonoBehaviour, string, double, long)>();
		static long frame, order;

		static double Now => frame * (double)FrameTime;

		internal static void Schedule(MonoBehaviour target, string method, float delay) =>
			pending.Add((target, method, Now + delay, order++));

		internal static void Unschedule(Func<MonoBehaviour, bool> which, string method = null) =>
			pending.RemoveAll(p => which(p.target) && (method == null || p.method == method));

		// Runs the game for that many seconds of its clock, one frame at the least.
		public static void Run(float seconds)
		{
			for (int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime)); frames > 0; frames--)
				Frame();
		}

		static void Frame()
		{
			frame++;
			Input.BeginFrame();
			List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.live).ToList();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.live && behaviour.started)
					behaviour.Send("Update");
			long last = order;
			while (true)
			{
				var due = pending.Where(p => p.due <= Now + 1e-6 && p.order < last).OrderBy(p => p.due).ThenBy(p => p.order).ToList();
				if (due.Count == 0)
					break;
				pending.Remove(due[0]);
				due[0].target.Send(due[0].method, true);
			}
			Input.EndFrame();
		}

		// The key reads as down during the next frame.
		public static void PressKey(KeyCode key) => Input.Press(key);

		// A touch lands on an active object whose BoxCollider2D, where it has one, is enabled.
		public static bool Touch(GameObject target) => Press(target) && Release(target);

		public static bool Press(GameObject target) => Send<IPointerDownHandler>(target, h => h.OnPointerDown(new PointerEventData()));

		public static bool Release(GameObject target) =>
			Send<IPointerUpHandler>(target, h => h.OnPointerUp(new PointerEventData())) &&
			Send<IPointerClickHandler>(target, h => h.OnPointerClick(new PointerEventData()));

		static bool Send<T>(GameObject target, Action<T> handle)
		{
			if (target == null || !target.activeInHierarchy || target.GetComponent<BoxCollider2D>() is { enabled: false })
				return false;
			foreach (T handler in target.GetComponents<T>())
				handle(handler);
			return true;
		}

		// Ends every object and pending invoke; PlayerPrefs is read afresh from its file.
		public static void Clear()
		{
			foreach (GameObject root in GameObject.scene.Where(g => g.transform.parent == null).ToList())
				Object.Destroy(root);
			pending.Clear();
			PlayerPrefs.Reload();
		}
	}
}
