// A plain stand-in for the Unity engine, not the engine itself: the value types, time, screen,
// input, application, preferences, log, sound and physics messages that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }

		/// <summary>The unsigned angle between the two, in degrees from 0 to 180.</summary>
		public static float Angle (Vector2 from, Vector2 to) {
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			return lengths == 0 ? 0 : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * 180 / Math.PI);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		/// <summary>
		/// Prints as x,y widthxheight, the form the tests match on; Unity's Rect prints a labelled
		/// form in parentheses.
		/// </summary>
		public override string ToString () { return x + "," + y + " " + width + "x" + height; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		/// <summary>
		/// Uses a fixed tolerance of 1e-5, where Unity scales its tolerance with the size of the
		/// values.
		/// </summary>
		public static bool Approximately (float a, float b) { return Math.Abs(a - b) < 1e-5f; }
	}

	public struct Color {
		public float r, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen {
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the fingers that are down and the key pressed this frame.</summary>
	public static class Input {
		public static List<Touch> down = new List<Touch>();
		public static KeyCode key;
		public static bool GetKeyDown (KeyCode k) { return key == k; }
		public static int touchCount { get { return down.Count; } }
		public static Touch GetTouch (int index) { return down[index]; }
		public static Touch[] touches { get { return down.ToArray(); } }
	}

	/// <summary>LoadLevel records the level for the host to load; levels is the build's scene list.</summary>
	public static class Application {
		public static List<string> levels = new List<string>();
		public static string loadedLevelName, levelToLoad;
		public static int loadedLevel;
		public static bool quitAsked;
		/// <summary>
		/// Only records the name for the host to build between frames; Unity itself loads the
		/// scene.
		/// </summary>
		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void LoadLevel (int index) { levelToLoad = levels[index]; }
		public static void Quit () { quitAsked = true; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt (string key, int value) {
			values[key] = value;
			// Also prints the pair, which Unity's PlayerPrefs does not.
			Console.WriteLine("prefs: " + key + " = " + value);
		}
		public static int GetInt (string key) { return values.TryGetValue(key, out int value) ? value : 0; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text;
	}
}
