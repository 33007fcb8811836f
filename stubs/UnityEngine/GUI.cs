// Stand-in for the Unity engine's immediate-mode GUI, drawn as text: what each pass shows is kept in
// Host.Shown, and a point that the host clicked presses the first button that holds it.
namespace UnityEngine
{
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public enum ScaleMode { ScaleToFit }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color = Color.white;
		static Vector2 window;

		static Rect Show(Rect position, string text)
		{
			var onScreen = new Rect(position.x + window.x, position.y + window.y, position.width, position.height);
			if (!string.IsNullOrEmpty(text)) Host.Shown.Add((text, onScreen));
			return onScreen;
		}

		public static void Label(Rect position, string text) { Show(position, text); }

		public static void Label(Rect position, string text, GUIStyle style) { Show(position, text); }

		public static bool Button(Rect position, string text) => Button(position, text, null);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = Show(position, text);
			if (!(Host.click is Vector2 p) || !onScreen.Contains(p)) return false;
			Host.click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) { Show(position, image?.name); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			DrawTexture(position, image);

		// The window's contents are placed relative to the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Show(clientRect, text);
			Vector2 outer = window;
			window = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
			func(id);
			window = outer;
			return clientRect;
		}
	}
}
