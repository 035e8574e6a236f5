// Stand-in for the engine's immediate-mode GUI (UnityEngine): nothing is drawn; a button answers
// the frame's click when its rect, under GUI.matrix, holds the point, and each text drawn is kept
// for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		/// <summary>The skin's one style of that name.</summary>
		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.ContainsKey(styleName)) styles[styleName] = new GUIStyle();
			return styles[styleName];
		}
	}

	public class GUIContent
	{
		public string text = "";
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static int depth;
		public static bool changed;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		// Where GUILayout places its texts: the open window's corner.
		internal static Rect layout;

		internal static void Text(Rect r, string text)
		{
			if (text != "") Engine.texts.Add("text \"" + text + "\" at " + r.x * matrix.m00 + "," + r.y * matrix.m11);
		}

		static bool Clicked(Rect r)
		{
			if (Engine.click == null) return false;
			Vector2 p = Engine.click.Value;
			float x = p.x / matrix.m00, y = p.y / matrix.m11;
			if (x < r.x || y < r.y || x >= r.x + r.width || y >= r.y + r.height) return false;
			Engine.click = null;
			return true;
		}

		public static bool Button(Rect position, string text, string style) { Text(position, text); return Clicked(position); }
		public static bool Button(Rect position, Texture image, string style) { return Clicked(position); }
		public static void Label(Rect position, string text, string style) { Text(position, text); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content)
		{
			Text(clientRect, content.text);
			layout = clientRect;
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text, GUIStyle style) { GUI.Text(GUI.layout, text); }
		public static void Box(string text) { GUI.Text(GUI.layout, text); }
		public static Vector2 BeginScrollView(Vector2 scrollPosition) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
