// The console example that plays the engine's host: it loads General_menu, then runs the frames on
// commands typed one a line (the README lists them) and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Session
{
	/// <summary>
	/// No finger is down while this is null; Run moves its phase on after each frame.
	/// </summary>
	Touch? finger;

	/// <summary>
	/// The engine's state is static, so it is reset first; levels must be registered before Load,
	/// and the one frame runs Start and OnGUI so the menu's controls are there to show or click.
	/// </summary>
	public Session ()
	{
		Engine.Reset ();
		Levels.Register ();
		Engine.Load ("General_menu");
		Run (1);
	}

	public static void Main ()
	{
		Session session = new Session ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			// Bad numbers, unknown key names and missing words print "? " and the line, and
			// reading goes on.
			try {
				session.Do (line);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("? " + line);
			}
		}
	}

	public void Do (string line)
	{
		// Repeated spaces are dropped, and rest is every word after the command joined by single
		// spaces: "click Play  now" gives rest "Play now".
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join (" ", words.Skip (1));
		switch (words.FirstOrDefault ()) {
		case null: break;
		case "frames": Run (words.Length > 1 ? int.Parse (rest) : 1); break;
		case "show": Show (); break;
		case "objects": Objects (); break;
		case "click": Click (words, rest); break;
		case "key": Input.held.Add (Enum.Parse<KeyCode> (rest)); break;
		case "unkey": Input.held.Remove (Enum.Parse<KeyCode> (rest)); break;
		case "tilt": Input.acceleration = new Vector3 (0, Number (rest), 0); break;
		// touch runs no frame; the next frames see Began once, then Stationary, until untouch
		// gives one frame of Ended.
		case "touch": finger = new Touch { position = new Vector2 (Number (words[1]), Number (words[2])), phase = TouchPhase.Began }; break;
		case "untouch": if (finger != null) finger = finger.Value with { phase = TouchPhase.Ended }; break;
		case "swipe": Swipe (Number (rest)); break;
		// Both reach bounce's scripts in the next physics step, or are dropped if timeScale is 0;
		// pass hands over the named object's first Collider, null if it has none.
		case "hit": Contact (rest, "OnCollisionEnter", o => new Collision { gameObject = o }); break;
		case "pass": Contact (rest, "OnTriggerExit", o => o.GetComponent<Collider> ()); break;
		default: Console.WriteLine ("? " + line); break;
		}
	}

	static float Number (string text)
	{
		// Invariant culture, so "0.5" reads the same under any locale.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// A finger down is Began in its first frame and Stationary after; lifted, it is Ended for a frame.
	void Run (int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Input.touches = finger == null ? new Touch[0] : new[] { finger.Value };
			Engine.Frame ();
			// A Moved touch set by Swipe is thus seen as Moved for one frame only.
			if (finger != null)
				finger = finger.Value.phase == TouchPhase.Ended ? null : finger.Value with { phase = TouchPhase.Stationary, deltaPosition = Vector2.zero };
		}
	}

	/// <summary>
	/// A swipe of 100 starts at 640, 360, moves 20 a frame to 740 over five Moved frames, then ends
	/// there: seven frames in all.
	/// </summary>
	void Swipe (float across)
	{
		Vector2 start = new Vector2 (Screen.width / 2, Screen.height / 2);
		finger = new Touch { position = start, phase = TouchPhase.Began };
		Run (1);
		for (int i = 1; i <= 5; i++) {
			finger = new Touch { position = new Vector2 (start.x + across * i / 5, start.y), deltaPosition = new Vector2 (across / 5, 0), phase = TouchPhase.Moved };
			Run (1);
		}
		finger = finger.Value with { phase = TouchPhase.Ended, deltaPosition = Vector2.zero };
		Run (1);
	}

	void Click (string[] words, string text)
	{
		float x, y;
		// Two numbers tap that point; anything else names a control of the last frame by the first
		// line of its text, tapped at its centre, so a rect of 100, 50, 200, 40 is tapped at 200,
		// 70. GUI.End clears a tap that no control took.
		if (words.Length == 3 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse (words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			GUI.tap = new Vector2 (x, y);
		} else {
			Control control = GUI.drawn.FirstOrDefault (c => c.text.Split ('\n')[0].Trim () == text);
			if (control == null) {
				Console.WriteLine ("nothing to click: " + text);
				return;
			}
			GUI.tap = new Vector2 (control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		}
		Run (1);
	}

	void Contact (string name, string message, Func<GameObject, object> argument)
	{
		GameObject ball = GameObject.Find ("bounce"), other = GameObject.Find (name);
		if (ball == null || other == null) {
			Console.WriteLine ("no object " + (ball == null ? "bounce" : name));
			return;
		}
		Engine.Contact (ball, message, argument (other));
		Run (1);
	}

	static string Format (params float[] values)
	{
		// Up to two decimals with trailing zeros dropped: 0.5 prints "0.5", 1.234 prints "1.23".
		return "(" + string.Join (", ", values.Select (v => v.ToString ("0.##", CultureInfo.InvariantCulture))) + ")";
	}

	static string Format (Vector3 v)
	{
		return Format (v.x, v.y, v.z);
	}

	void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevelName);
		// GUI.drawn holds what the last frame's OnGUI drew; line breaks in a text print as " / ".
		foreach (Control control in GUI.drawn)
			Console.WriteLine (control.kind + " \"" + control.text.Replace ("\n", " / ") + "\" " + Format (control.rect.x, control.rect.y, control.rect.width, control.rect.height));
	}

	void Objects ()
	{
		// Prefabs are outside this list, so they are not printed.
		foreach (GameObject o in Engine.Objects) {
			string line = o.name + " " + Format (o.transform.position) + " rotation " + Format (o.transform.rotation.eulerAngles);
			Rigidbody body = o.GetComponent<Rigidbody> ();
			if (body != null)
				line += " velocity " + Format (body.velocity);
			Renderer renderer = o.renderer;
			if (renderer != null)
				line += " renderer " + (renderer.enabled ? "shown" : "hidden") + " colour " + Format (renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, renderer.material.color.a);
			GUITexture texture = o.GetComponent<GUITexture> ();
			if (texture != null)
				line += " GUITexture " + (texture.enabled ? "shown" : "hidden");
			AudioSource audio = o.GetComponent<AudioSource> ();
			if (audio != null)
				line += " audio " + (audio.played ? "played" : "not played") + (audio.mute ? " muted" : "");
			Console.WriteLine (line);
		}
	}
}
