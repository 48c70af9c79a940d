// Stand-in for the Unity engine: values, components without a renderer, and the static services
// (log, input, time, random numbers, PlayerPrefs, URLs) that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		/// <summary>
		/// t is not clamped here, unlike Unity's Vector3.Lerp, which clamps it to 0..1; a t of 2
		/// gives 2b - a instead of b.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
			new Vector3(a.x * (1f - t) + b.x * t, a.y * (1f - t) + b.y * t, a.z * (1f - t) + b.z * t);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Kept as Euler angles: nothing here composes rotations.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default(Quaternion);
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
		public override string ToString() => "Euler" + eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	// A blank placeholder: the art is not here, only its name.
	public class Sprite : Object
	{
		public Sprite(string name) => this.name = name;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public Color color = Color.white;
	}

	public class BoxCollider2D : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Empty in this stub; Unity's Rebind rebinds the animated properties and resets the
		/// animator's state.
		/// </summary>
		public void Rebind()
		{
		}
	}

	// Logs what it would play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() => Debug.Log((loop ? "Sound: loop " : "Sound: play ") + (clip == null ? "nothing" : clip.name));
		public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: one shot " + (clip == null ? "nothing" : clip.name));
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Writes only the exception's type name and message; Unity logs the whole exception with
		/// its stack trace.
		/// </summary>
		public static void LogException(Exception exception) => Log("Exception: " + exception.GetType().Name + ": " + exception.Message);
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		static KeyCode pressed, down;

		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && down == key;
		internal static void Press(KeyCode key) => pressed = key;

		internal static void BeginFrame()
		{
			down = pressed;
			pressed = KeyCode.None;
		}

		internal static void EndFrame() => down = KeyCode.None;
	}

	public static class Time
	{
		public static float deltaTime => EngineHost.FrameTime;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The upper bound is excluded, as in Unity's int overload.
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	// Kept in a file outside the repository, PLAYERPREFS_FILE where that is set.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath => Path.GetFullPath(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "dress-up-game", "PlayerPrefs.txt"));

		static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => Values[key] = value;

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		internal static void Reload() => values = null;
	}

	public static class Application
	{
		/// <summary>
		/// Only logs the address; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
	}
}
