// A stand-in for the Unity engine (not Unity): the immediate-mode GUI. Each frame's controls are
// recorded as the screen; a control answers the left button's release inside its rectangle.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	// One control drawn in a frame: its rectangle is on the screen, after group and window offsets.
	public class GUIControl {
		public string kind, text, value;
		public Rect rect;

		public override string ToString () {
			return kind + " " + rect + " \"" + text + "\"" + (value == null ? "" : " " + value);
		}
	}

	public static class GUIUtility {
		public static float rotation;

		// Kept; it has no effect on clicks.
		public static void RotateAroundPivot (float angle, Vector2 pivot) { rotation = (rotation + angle) % 360; }
	}

	public static class GUI {
		static readonly GUISkin defaultSkin = new GUISkin ();
		static GUISkin _skin;
		static readonly Stack<Vector2> offsets = new Stack<Vector2> ();
		static int textFields;
		static string hot;
		internal static int focus = -1;
		internal static string typed;

		public static int depth;
		public delegate void WindowFunction (int id);

		public static GUISkin skin { get { return _skin ?? defaultSkin; } set { _skin = value; } }

		internal static void BeginFrame () {
			Host.drawn.Clear ();
			offsets.Clear ();
			offsets.Push (new Vector2 (0, 0));
			textFields = 0;
			if (Input.GetMouseButtonDown (0)) hot = null;
		}

		static Rect Place (string kind, Rect r, string text, string value) {
			Vector2 o = offsets.Peek ();
			GUIControl c = new GUIControl ();
			c.kind = kind;
			c.rect = new Rect (r.x + o.x, r.y + o.y, r.width, r.height);
			c.text = text;
			c.value = value;
			Host.drawn.Add (c);
			return c.rect;
		}

		static string Name (Texture t) { return t == null ? "" : t.name; }

		static bool Under (Rect r) {
			Vector3 m = Input.mousePosition;
			return r.Contains (new Vector2 (m.x, Screen.height - m.y));
		}

		// As in Unity, the first clickable control drawn under the press takes it (the hot control),
		// and only it answers the release.
		static bool Clicked (Rect r) {
			GUIControl c = Host.drawn[Host.drawn.Count - 1];
			if (Input.GetMouseButtonDown (0) && hot == null && Under (r)) hot = c.kind + c.text;
			return Input.GetMouseButtonUp (0) && Under (r) && hot == c.kind + c.text;
		}

		public static bool Button (Rect position, string text) { return Clicked (Place ("Button", position, text, null)); }
		public static bool Button (Rect position, Texture image) { return Clicked (Place ("Button", position, Name (image), null)); }
		/// <summary>
		/// The style is ignored here and in every styled overload, whereas Unity draws the control
		/// with it.
		/// </summary>
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Button (position, image); }

		public static bool Toggle (Rect position, bool value, string text) {
			Rect r = Place ("Toggle", position, text, null);
			if (Clicked (r)) value = !value;
			Host.drawn[Host.drawn.Count - 1].value = value.ToString ();
			return value;
		}

		// The last clicked text field has the focus and takes the text that the host types.
		public static string TextField (Rect position, string text, int maxLength) {
			// Typed text replaces the field's whole content in one frame, not key by key at a
			// cursor as in Unity.
			int id = textFields++;
			if (Clicked (Place ("TextField", position, "", null))) focus = id;
			if (focus == id && typed != null) {
				text = typed;
				typed = null;
			}
			if (text.Length > maxLength) text = text.Substring (0, maxLength);
			Host.drawn[Host.drawn.Count - 1].value = text;
			return text;
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			Rect r = Place ("HorizontalSlider", position, "", null);
			if (Clicked (r))
				value = leftValue + (Input.mousePosition.x - r.x) / r.width * (rightValue - leftValue);
			Host.drawn[Host.drawn.Count - 1].value = value.ToString ("0.00", CultureInfo.InvariantCulture);
			return value;
		}

		public static void Label (Rect position, string text) { Place ("Label", position, text, null); }
		public static void Label (Rect position, string text, GUIStyle style) { Label (position, text); }
		public static void Label (Rect position, Texture image) { Place ("Label", position, Name (image), null); }
		public static void Label (Rect position, Texture image, GUIStyle style) { Label (position, image); }

		public static void Box (Rect position, string text) { Place ("Box", position, text, null); }
		public static void Box (Rect position, string text, GUIStyle style) { Box (position, text); }
		public static void Box (Rect position, Texture image) { Place ("Box", position, Name (image), null); }
		public static void Box (Rect position, Texture image, GUIStyle style) { Box (position, image); }

		public static void DrawTexture (Rect position, Texture image) { Place ("Texture", position, Name (image), null); }

		public static void BeginGroup (Rect position) {
			Vector2 o = offsets.Peek ();
			offsets.Push (new Vector2 (o.x + position.x, o.y + position.y));
		}

		public static void EndGroup () { offsets.Pop (); }

		// The window's function draws in window coordinates.
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			Place ("Window", clientRect, text, null);
			BeginGroup (clientRect);
			func (id);
			EndGroup ();
			return clientRect;
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) {
			return Window (id, clientRect, func, text);
		}
	}
}
