// Stand-in for the Unity engine (not the engine itself): the immediate-mode GUI. Nothing is drawn:
// each control is recorded with its rect on the screen for the console example to print, and a
// tap that the example gives lands on the first button or toggle that holds its point.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}

	public class GUIStyle
	{
		public Font font;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle ();
		public GUIStyle toggle = new GUIStyle ();
		public GUIStyle label = new GUIStyle ();
	}

	// One control that a frame drew: its kind, its text or texture name and its rect on the screen.
	public class Control
	{
		public string kind, text;
		public Rect rect;
	}

	public enum EventType { Repaint }

	// What OnGUI runs for: here always the one repaint of each frame, which also takes the tap.
	public class Event
	{
		public static Event current = new Event ();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();
		public static List<Control> drawn = new List<Control> ();
		public static Vector2? tap;
		static List<Control> drawing = new List<Control> ();
		// Each open scroll view: where it clips on the screen, and how far it shifts what it holds.
		static readonly Stack<(Rect clip, Vector2 shift)> views = new Stack<(Rect, Vector2)> ();

		internal static void Begin ()
		{
			drawing = new List<Control> ();
			views.Clear ();
			views.Push ((new Rect (0, 0, Screen.width, Screen.height), Vector2.zero));
		}

		internal static void End ()
		{
			drawn = drawing;
			tap = null;
		}

		static Rect Clip (Rect a, Rect b)
		{
			float left = Math.Max (a.x, b.x), top = Math.Max (a.y, b.y);
			return new Rect (left, top, Math.Min (a.x + a.width, b.x + b.width) - left, Math.Min (a.y + a.height, b.y + b.height) - top);
		}

		static Control Draw (string kind, string text, Rect position)
		{
			(Rect clip, Vector2 shift) = views.Peek ();
			Rect shown = Clip (new Rect (position.x + shift.x, position.y + shift.y, position.width, position.height), clip);
			if (shown.width <= 0 || shown.height <= 0)
				return null;
			Control control = new Control { kind = kind, text = text, rect = shown };
			drawing.Add (control);
			return control;
		}

		static bool Tapped (Control control)
		{
			if (control == null || tap == null || !control.rect.Contains (tap.Value))
				return false;
			tap = null;
			return true;
		}

		public static bool Button (Rect position, string text)
		{
			return Tapped (Draw ("button", text, position));
		}

		public static bool Button (Rect position, Texture image)
		{
			return Tapped (Draw ("button", image.name, position));
		}

		public static void Label (Rect position, string text)
		{
			Draw ("label", text, position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw ("label", text, position);
		}

		public static bool Toggle (Rect position, bool value, string text)
		{
			return Tapped (Draw (value ? "toggle on" : "toggle off", text, position)) ? !value : value;
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("texture", image.name, position);
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Math.Max (0, Math.Min (scrollPosition.x, viewRect.width - position.width));
			scrollPosition.y = Math.Max (0, Math.Min (scrollPosition.y, viewRect.height - position.height));
			(Rect clip, Vector2 shift) = views.Peek ();
			Rect view = new Rect (position.x + shift.x, position.y + shift.y, position.width, position.height);
			views.Push ((Clip (view, clip), new Vector2 (view.x - scrollPosition.x, view.y - scrollPosition.y)));
			return scrollPosition;
		}

		public static void EndScrollView ()
		{
			views.Pop ();
		}
	}
}
