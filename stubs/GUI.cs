// A plain stand-in for the Unity engine (not Unity's code): immediate-mode GUI calls, recorded so
// that the host can show what the screen holds. GUI rects count y from the top of the screen.
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static GUISkin skin { set { } }

		public static void DrawTexture (Rect position, Texture image) => DrawTexture (position, image, ScaleMode.StretchToFill);
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode)
		{
			if (image)
				Draw ("texture", image.name, position);
		}

		public static void Label (Rect position, string text) => Draw ("label", text, position);
		public static void Label (Rect position, string text, GUIStyle style) => Label (position, text);

		// A button without a picture or text shows as its style's name. It is pressed on the frame
		// the pointer is released over it.
		public static bool Button (Rect position, Texture image, GUIStyle style) => Button (position, image ? image.name : "", style);
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("button", text == "" ? style.name : text, position);
			return Input.Released (position);
		}

		// A pressed pointer inside the slider sets the value under it: topValue at the top.
		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue)
		{
			if (Input.Holding (position))
				value = topValue + (bottomValue - topValue) * (Input.guiPointer.y - position.y) / position.height;
			Draw ("slider", value.ToString ("0.##"), position);
			return value;
		}

		static void Draw (string kind, string content, Rect position) => Engine.Gui.Add (new Drawn (kind, content, position));
	}
}
