// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI. Nothing is drawn; each
// Label, Button, Box, DrawTexture and Window is recorded with its text, its rect on the screen
// (after GUI.matrix), its colour, depth and style, for the host to read after the frame. As in
// Unity, these calls throw outside OnGUI.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each control call records an entry in GUI.drawn, with its rect shifted and scaled by the
	/// offset and scale that ScaleAroundPivot and Window change; ResetState restores them, the
	/// skin, colour and depth before each OnGUI.
	/// </summary>
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		Color text = Color.black;
		public Color textColor { get { return text; } set { text = value; } }
	}

	public class GUIStyle
	{
		internal string name = string.Empty;
		GUIStyleState normalState = new GUIStyleState();
		TextAnchor anchor;

		internal GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			anchor = other.anchor;
			normalState.textColor = other.normalState.textColor;
		}

		public GUIStyleState normal { get { return normalState; } }
		public TextAnchor alignment { get { return anchor; } set { anchor = value; } }

		public static implicit operator GUIStyle(string str) { return str == string.Empty ? new GUIStyle() : GUI.skin.GetStyle(str); }
	}

	public class GUISkin : ScriptableObject
	{
		internal Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		GUIStyle labelStyle = new GUIStyle { name = "label" };

		public GUIStyle label { get { return labelStyle; } }

		public GUIStyle GetStyle(string styleName)
		{
			if (styles.TryGetValue(styleName, out GUIStyle s)) return s;
			Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle();
		}
	}

	public class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			GUI.offsetX = pivot.x + (GUI.offsetX - pivot.x) * scale.x;
			GUI.offsetY = pivot.y + (GUI.offsetY - pivot.y) * scale.y;
			GUI.scaleX *= scale.x;
			GUI.scaleY *= scale.y;
		}
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);

		internal static readonly List<Host.Drawn> drawn = new List<Host.Drawn>();
		internal static float offsetX, offsetY, scaleX = 1, scaleY = 1;
		internal static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin current = defaultSkin;
		static Color tint = Color.white;
		static int order;
		static string focused = string.Empty;
		internal static bool inside;

		public static Color color { get { return tint; } set { tint = value; } }
		public static int depth { get { return order; } set { order = value; } }
		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }

		internal static void ResetState()
		{
			offsetX = offsetY = 0;
			scaleX = scaleY = 1;
			current = defaultSkin;
			tint = Color.white;
			order = 0;
		}

		static Host.Drawn Record(string kind, Rect r, string text, GUIStyle style, Texture image)
		{
			if (!inside) throw new System.ArgumentException("You can only call GUI functions from inside OnGUI.");
			Host.Drawn d = new Host.Drawn {
				Kind = kind, Text = text, Style = style == null ? string.Empty : style.name, Texture = image,
				X = offsetX + r.x * scaleX, Y = offsetY + r.y * scaleY, Width = r.width * scaleX, Height = r.height * scaleY,
				Color = tint, Depth = order
			};
			drawn.Add(d);
			return d;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style, null); }
		public static void Box(Rect position, string text) { Record("Box", position, text, null, null); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", position, null, style, image); }
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, null, null, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("DrawTexture", position, null, null, image); }

		public static bool Button(Rect position, string text) { return Pressed(Record("Button", position, text, null, null)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(Record("Button", position, text, style, null)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(Record("Button", position, null, style, image)); }

		// A button is pressed in the frame the mouse goes down inside it (GUI y runs down from the top).
		static bool Pressed(Host.Drawn d)
		{
			// True in the frame the mouse goes down over the button; Unity's GUI.Button reports a
			// click when the mouse is released over it.
			if (!Input.GetMouseButtonDown(0)) return false;
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return x >= d.X && x <= d.X + d.Width && y >= d.Y && y <= d.Y + d.Height;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, text, null, null);
			float x = offsetX, y = offsetY;
			offsetX += clientRect.x * scaleX;
			offsetY += clientRect.y * scaleY;
			func(id);
			offsetX = x;
			offsetY = y;
			return clientRect;
		}

		/// <summary>
		/// DragWindow and SetNextControlName do nothing here, so windows never move and control
		/// names are not registered; FocusControl only stores the name it is given.
		/// </summary>
		public static void DragWindow(Rect position) { }
		public static void SetNextControlName(string name) { }
		public static void FocusControl(string name) { focused = name; }
		public static string GetNameOfFocusedControl() { return focused; }
	}
}
