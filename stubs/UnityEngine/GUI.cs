// Plain stand-in for the Unity engine (not to be had here): the immediate-mode GUI draws nothing;
// it records the captions and answers the user's click, typed text and slider value.
using System;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Color backgroundColor;

		public static void Label (Rect position, string text, GUIStyle style) => Engine.captions.Add (text);

		public static bool Button (Rect position, string text, GUIStyle style) => Engine.Button (text);

		public static string TextField (Rect position, string text, int maxLength)
		{
			text = Engine.typed ?? text;
			Engine.captions.Add (text);
			return text;
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) => Math.Clamp (Engine.slide ?? value, leftValue, rightValue);
	}

	public static class GUILayout
	{
		/// <summary>
		/// Lays nothing out, while Unity confines the following layout controls to this rectangle.
		/// </summary>
		public static void BeginArea (Rect screenRect)
		{
		}

		public static void EndArea ()
		{
		}

		public static void BeginVertical ()
		{
		}

		public static void EndVertical ()
		{
		}

		public static bool Button (string text, GUIStyle style, params GUILayoutOption[] options) => Engine.Button (text);

		/// <summary>
		/// The height is ignored here, while Unity's option fixes the control to that height.
		/// </summary>
		public static GUILayoutOption Height (float height) => new GUILayoutOption ();
	}

	public class GUILayoutOption
	{
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color clear = new Color ();
	}
}
