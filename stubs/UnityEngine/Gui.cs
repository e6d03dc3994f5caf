// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, recording each frame's screen for the host.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter }

	public enum ScaleMode { StretchToFill }

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), textField = new GUIStyle(), horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static Color color { get; set; }
		public static int depth { get; set; }
		public static GUISkin skin { get; set; }
		public static bool enabled { get; set; }

		internal static void Reiniciar()
		{
			color = Color.white;
			enabled = true;
			skin = null;
		}

		static bool Clic(Rect position) => Event.current.type == EventType.MouseDown && position.Contains(Event.current.mousePosition);

		public static void Label(Rect position, string text) => Label(position, text, null);

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) Engine.Texts.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			Engine.Texts.Add(text);
			// Returns true on the step whose event is a mouse-down inside the rect, unlike Unity,
			// which reports a click on mouse-up.
			return enabled && Clic(position);
		}

		public static void DrawTexture(Rect position, Texture image) => DrawTexture(position, image, ScaleMode.StretchToFill);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			if (image != null) Engine.Textures.Add(image.name);
		}

		// The frame's typed text goes into the field on screen.
		public static string TextField(Rect position, string text, int maxLength)
		{
			text += Input.tecleado;
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}

		// A click in the slider's rect moves the value to that point.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (enabled && Clic(position)) return leftValue + (Event.current.mousePosition.x - position.x) / position.width * (rightValue - leftValue);
			return value;
		}

		/// <summary>
		/// Both do nothing here, unlike Unity, where focus decides which TextField receives
		/// keystrokes.
		/// </summary>
		public static void SetNextControlName(string name) { }

		public static void FocusControl(string name) { }
	}
}
