using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the console example, as a player types its commands, with saved values
/// in a file of the tests' own. A script that throws fails the test.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter errors = new StringWriter ();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.Combine (Path.GetTempPath (), "game-tests-playerprefs.txt");
	Session session;

	protected Play ()
	{
		File.Delete (prefs);
		PlayerPrefs.Use (prefs);
		Console.SetError (errors);
		session = new Session ();
	}

	// The next start of the program, with the values saved so far.
	protected void Restart ()
	{
		PlayerPrefs.Use (prefs);
		session = new Session ();
	}

	protected string Do (params string[] commands)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string command in commands)
				session.Do (command);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	// The line that objects prints for the named object.
	protected string Line (string name)
	{
		return Do ("objects").Split ('\n').Single (l => l.StartsWith (name + " ("));
	}

	protected void PlayLevel (int season = 1, int level = 1)
	{
		Do ("click Play Game", "frames", "click Season " + season, "frames", "click " + level, "frames");
	}

	protected static GUIMenu Menu { get { return GameObject.Find ("mainmenu").GetComponent<GUIMenu> (); } }

	public void Dispose ()
	{
		Assert.DoesNotContain ("Exception", errors.ToString ());
	}
}
