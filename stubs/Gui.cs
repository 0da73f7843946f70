// Stand-in for the Unity engine's immediate GUI (GUI, Event, GUISkin, GUIStyle, Texture,
// Texture2D): the screen is text. Each label and button shows its text, each texture its name and
// alpha, each slider its value; a button is clicked and a slider dragged by the frame's input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static List<string> drawn;
		internal static string clicked;
		internal static float? dragged;

		public static GUISkin skin;
		public static Color color;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image) => drawn.Add(FormattableString.Invariant($"{image.name} {color.a:0.0}"));
		public static void Label(Rect position, string text) => drawn.Add(text);
		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);

		public static bool Button(Rect position, string text)
		{
			drawn.Add($"[{text}]");
			return text == clicked;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			value = Math.Clamp(dragged ?? value, leftValue, rightValue);
			drawn.Add(FormattableString.Invariant($"<{value:0.0}>"));
			return value;
		}
	}

	/// <summary>The GUI event being handled: the one OnGUI pass of each frame is its repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public enum EventType { Repaint }

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName) => Array.Find(customStyles, s => s.name == styleName);
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public GUIStyleState hover = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}
}
