// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn: each frame's
// boxes, labels, buttons and text fields are recorded (kind, rect, text) for the start and the tests.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUISkin : Object {
	}

	/// <summary>One element that OnGUI drew in the last frame, in the GUI's own layout.</summary>
	public record Drawn(string kind, Rect rect, string text);

	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static readonly List<Drawn> drawn = new List<Drawn>();
		/// <summary>A click for this frame, in the 960x540 layout, taken by the first button under it.</summary>
		public static Vector2? click;
		/// <summary>Typed text: what the next TextField returns.</summary>
		public static string typed;

		public static void Box(Rect position, string text) { drawn.Add(new Drawn("Box", position, text)); }
		public static void Label(Rect position, string text) { drawn.Add(new Drawn("Label", position, text)); }

		public static bool Button(Rect position, string text) {
			drawn.Add(new Drawn("Button", position, text));
			if (click is Vector2 p && position.Contains(p)) {
				click = null;
				return true;
			}
			return false;
		}

		public static string TextField(Rect position, string text, int maxLength) {
			if (typed != null) {
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			drawn.Add(new Drawn("TextField", position, text));
			return text;
		}
	}
}
