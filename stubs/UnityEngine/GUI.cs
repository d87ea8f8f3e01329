// A plain stand-in for the Unity engine, not the engine itself: the immediate-mode GUI records what
// it draws as text lines for the host to print, and a button answers the host's tap.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public static List<string> drawn = new List<string>();
		public static Vector2? tap;
		public static Matrix4x4 matrix;
		public static Color color;
		public static GUISkin skin = new GUISkin();

		public static void Label (Rect position, string text) { drawn.Add("label " + text + " at " + position); }
		public static void Box (Rect position, string text, GUIStyle style) { drawn.Add("box " + text + " at " + position); }

		public static bool Button (Rect position, string text) {
			drawn.Add("button " + text + " at " + position);
			return tap.HasValue && position.Contains(tap.Value);
		}

		public static void DrawTexture (Rect position, Texture2D image) {
			drawn.Add("texture at " + position + " rotated " + matrix.angle + " about " + matrix.pivot.x + "," + matrix.pivot.y);
		}
	}

	/// <summary>Holds only the rotation that the GUI draws with.</summary>
	public struct Matrix4x4 {
		public float angle;
		public Vector2 pivot;
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivot) {
			GUI.matrix.angle += angle;
			GUI.matrix.pivot = pivot;
		}
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public enum FontStyle { Normal, BoldAndItalic }

	public class Font { }

	public class Texture2D { }
}
