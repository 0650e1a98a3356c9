// Stand-in for the Unity engine, not Unity itself: time, input, the application, resources,
// player prefs, random numbers, the log and the math types that src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape, F }
	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>The host sets a key or a touch for one frame; the engine clears it after the frame.</summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static int touchCount;
		public static Touch touch;

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
		/// <summary>
		/// The index is ignored and the one stored touch always comes back, unlike Unity, which
		/// returns the touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) { return touch; }
		internal static void Clear() { keyDown = KeyCode.None; touchCount = 0; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.LevelName; } }
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static void LoadLevel(int index) { Engine.pendingLoad = Engine.SceneName(index); }
		/// <summary>
		/// Only sets Engine.quit and logs, where Unity closes the player.
		/// </summary>
		public static void Quit() { Engine.quit = true; Debug.Log("Application quits"); }
		/// <summary>
		/// Only prints the address, where Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadPrefab(path); }
		/// <summary>
		/// Does nothing here, unlike Unity, which unloads assets nothing references any more.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Kept in a file, so settings and progress survive a restart.</summary>
	public static class PlayerPrefs
	{
		static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		public static string Path { get { return file; } set { file = value; prefs = null; } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			int i;
			return Prefs.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			string v;
			float f;
			return Prefs.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		/// <summary>
		/// Each set rewrites the whole file at once, where Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, string value)
		{
			Prefs[key] = value;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public class HideInInspector : Attribute { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m == 0 ? zero : this * (1 / m); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	/// <summary>Holds Euler angles only; the engine turns nothing by it.</summary>
	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color(); } }
		public static Color Lerp(Color x, Color y, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}
}
