// Test helper: starts the game as the host does, with cleared PlayerPrefs in a temporary file,
// and runs the player's commands, keeping what they print.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	static Game ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.Combine (Path.GetTempPath (), "playerprefs-tests-" + Environment.ProcessId + ".txt"));
	}

	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Game ()
	{
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
		Restart ();
	}

	// The game started anew, as the host starts it, keeping the saved PlayerPrefs.
	protected static void Restart ()
	{
		Engine.Reset ();
		Host.Start ();
	}

	public void Dispose () { Console.SetOut (console); }

	// Runs commands, one a line, and returns what they printed.
	protected string Do (params string[] commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string c in commands) Host.Run (c);
		return output.ToString ();
	}

	// From the splash through the menu, car selection and level selection into a level, unlocked
	// by the saved progress of car 1.
	protected string OpenLevel (int level)
	{
		PlayerPrefs.SetInt ("Car1Level", Math.Max (Pref ("Car1Level"), level - 1));
		Do ("wait 4", "tap Play", "wait 1", "tap Drive", "wait 1", level > 10 ? "tap LevelNext" : "");
		return Do ("tap " + level + "_Level", "wait 3");
	}

	protected static GameObject Obj (string name) { return GameObject.Find (name) ?? Engine.objects.First (o => o.name == name); }
	protected static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }
	protected static bool Active (string name) { return GameObject.Find (name) != null; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }
}
