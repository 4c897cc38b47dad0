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
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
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

	protected static GameObject Obj (string name) { return GameObject.Find (name) ?? Engine.objects.First (o => o.name == name); }
	protected static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }
	protected static bool Active (string name) { return GameObject.Find (name) != null; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }
}
