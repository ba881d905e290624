// Stand-in for the Unity engine (not the engine itself): the frame loop, level loads, time, the
// screen, saved values and the application calls. The console example registers a builder for each
// level and runs the frames; nothing here is drawn, it is recorded for the example to print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> removals = new List<GameObject> ();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		static readonly List<Action> contacts = new List<Action> ();
		internal static string level, nextLevel;
		internal static double levelTime, realTime;
		public static bool quit;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// The builder makes the level's objects, with the values an inspector would set.
		public static void Register (string name, Action build)
		{
			levels[name] = build;
		}

		// Back to a bare engine, as at the program's start.
		public static void Reset ()
		{
			objects.Clear ();
			removals.Clear ();
			contacts.Clear ();
			nextLevel = null;
			realTime = 0;
			quit = false;
			Time.timeScale = 1f;
			Input.held.Clear ();
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			GUI.drawn.Clear ();
		}

		// An object kept out of the level, such as a prefab for Instantiate to copy.
		public static GameObject Prefab (string name)
		{
			GameObject prefab = new GameObject (name);
			objects.Remove (prefab);
			return prefab;
		}

		public static void Load (string name)
		{
			objects.RemoveAll (o => !o.kept);
			level = name;
			levelTime = 0;
			levels[name] ();
			Wake ();
		}

		// A message for a script of the target in the next physics step, such as OnCollisionEnter.
		public static void Contact (GameObject target, string message, object argument)
		{
			contacts.Add (() => Send (target, message, argument));
		}

		public static void Frame ()
		{
			Wake ();
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
				foreach (Rigidbody body in All<Rigidbody> ())
					body.transform.position = body.transform.position + body.velocity * step;
				foreach (Action contact in contacts)
					contact ();
			}
			contacts.Clear ();
			Send ("Update");
			GUI.Begin ();
			Send ("OnGUI");
			GUI.End ();
			objects.RemoveAll (removals.Contains);
			removals.Clear ();
			levelTime += Time.timeScale * (double)step;
			realTime += step;
			if (nextLevel != null) {
				string name = nextLevel;
				nextLevel = null;
				Load (name);
			}
		}

		internal static IEnumerable<T> All<T> () where T : Component
		{
			return objects.ToArray ().SelectMany (o => o.components.OfType<T> ().ToArray ());
		}

		internal static void Wake ()
		{
			foreach (Component component in All<Component> ().Where (c => !c.awoken)) {
				component.awoken = true;
				if (component is MonoBehaviour script)
					Call (script, "Awake");
				if (component is AudioSource sound && sound.playOnAwake)
					sound.Play ();
			}
		}

		// Start runs once, before the script's first other message.
		static void Send (string message)
		{
			foreach (MonoBehaviour script in All<MonoBehaviour> ().Where (s => s.enabled && !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in All<MonoBehaviour> ().Where (s => s.enabled))
				Call (script, message);
		}

		static void Send (GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour> ().ToArray ())
				Call (script, message, argument);
		}

		// Messages are found by name, public or private; what a script throws is reported and the
		// frame goes on.
		static void Call (MonoBehaviour script, string message, params object[] arguments)
		{
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (script, method.GetParameters ().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.level; } }

		// The load happens at the end of the frame.
		public static void LoadLevel (string name)
		{
			Engine.nextLevel = name;
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return timeScale * Engine.step; } }
		public static float fixedDeltaTime { get { return Engine.step; } }
		public static float timeSinceLevelLoad { get { return (float)Engine.levelTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realTime; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	// Saved values live in a plain file of key=value lines, read at first use.
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, string> values;

		public static void Use (string file)
		{
			path = file;
			values = null;
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		public static int GetInt (string key)
		{
			string value;
			return Values.TryGetValue (key, out value) ? int.Parse (value) : 0;
		}

		public static void SetInt (string key, int value)
		{
			Values[key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static void SetFloat (string key, float value)
		{
			Values[key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static void Save ()
		{
			File.WriteAllLines (path, Values.Select (p => p.Key + "=" + p.Value));
		}
	}
}
