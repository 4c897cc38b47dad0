// The start: builds the scene list, loads Splash, then takes the player's input as typed commands,
// one a line, until quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Host works as a text front end to the game. Each command changes input, objects or time, and
/// then prints what it sees. The commands that stand in for player input run one frame afterwards
/// so that the game reacts before the next line is read.
/// </summary>
public static class Host
{
	/// <summary>
	/// The quit command sets this, and so does Application.quitting. Main checks it before it reads
	/// each line, so a quit takes effect once the current command has finished.
	/// </summary>
	public static bool quit;

	static void Main ()
	{
		// Start has to come before the first command. Until it runs, no scene objects exist for
		// Find or Engine.objects to return.
		Start ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) Run (line);
	}

	public static void Start ()
	{
		Scenes.Register ();
		// This hook lets a quit raised through Application.quitting end the loop in Main, in the
		// same way that the quit command does.
		Application.quitting += () => quit = true;
		// Register has to run first, because it fills Engine.scenes, the table of builders keyed
		// by the name passed here.
		Engine.Load ("Splash");
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way everywhere. A malformed number throws
	/// FormatException, which Run prints as an error line.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// The named object: an active one first, else an inactive one.
	static GameObject Find (string name, bool activeOnly = false)
	{
		// With activeOnly set, only GameObject.Find is consulted, and it skips objects that are
		// not active in the hierarchy. Otherwise the fallback also reaches inactive objects, such
		// as those under a scene's Prefabs holder.
		GameObject g = GameObject.Find (name) ?? (activeOnly ? null : Engine.objects.FirstOrDefault (o => o.name == name));
		// ArgumentException is one of the types that Run's filter catches, so a missing object
		// prints an error line and does not end the program.
		if (g == null) throw new ArgumentException ("no " + (activeOnly ? "active " : "") + "object named " + name);
		return g;
	}

	static T Part<T> (GameObject g)
	{
		T part = g.GetComponent<T> ();
		// GetComponent gives null when nothing matches. This check turns that into a readable
		// ArgumentException rather than a later NullReferenceException, which Run would not catch.
		if (part == null) throw new ArgumentException (g.name + " has no " + typeof (T).Name);
		return part;
	}

	// Runs one command; a bad command or an unknown object gives a one-line error.
	public static void Run (string line)
	{
		// Null separators split on any whitespace, and RemoveEmptyEntries folds runs of spaces.
		// For example, "  pos  Car1 0 1 2" gives five words, and a blank line gives none and is
		// ignored.
		string[] a = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		try {
			switch (a[0]) {
			case "quit": quit = true; break;
			case "wait": Engine.Run (Number (a[1])); break;
			case "key":
				// Enum.Parse is case-sensitive here, so "space" fails where "Space" works. An
				// unknown name throws ArgumentException, which is printed as an error. The frame
				// after the press lets the game's Update see the key.
				Input.Press ((KeyCode)Enum.Parse (typeof (KeyCode), a[1]));
				Engine.Frame ();
				break;
			case "tap":
				// Only a button that is active in the hierarchy is found. A non-interactable one
				// is reported rather than clicked, and a frame still runs.
				Button button = Part<Button> (Find (a[1], true));
				if (button.interactable) button.onClick.Invoke ();
				else Console.WriteLine (a[1] + " is disabled");
				Engine.Frame ();
				break;
			case "press":
			case "release":
				EventTrigger trigger = Part<EventTrigger> (Find (a[1], true));
				(a[0] == "press" ? trigger.pointerDown : trigger.pointerUp).Invoke ();
				Engine.Frame ();
				break;
			// tilt only stores the x value and runs no frame. The value stays until the next tilt.
			case "tilt": Input.acceleration.x = Number (a[1]); break;
			case "swipe":
				// A swipe takes two frames: a Began touch at x = a[1], then an Ended touch at x =
				// a[2], with y always 0. For example, "swipe 300 100" is a 200-unit move to the
				// left. The touches are cleared afterwards so that later frames see none.
				Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 (Number (a[1]), 0) } };
				Engine.Frame ();
				Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2 (Number (a[2]), 0) } };
				Engine.Frame ();
				Input.touches = new Touch[0];
				break;
			case "axis": ETCInput.SetAxis (a[1], Number (a[2])); break;
			// slide, pos, rot and vel write their values directly and run no frame. Their Find
			// also accepts inactive objects.
			case "slide": Part<Slider> (Find (a[1])).value = Number (a[2]); break;
			case "pos": Find (a[1]).transform.position = new Vector3 (Number (a[2]), Number (a[3]), Number (a[4])); break;
			case "rot": Find (a[1]).transform.eulerAngles = new Vector3 (Number (a[2]), Number (a[3]), Number (a[4])); break;
			case "vel": Part<Rigidbody> (Find (a[1])).velocity = new Vector3 (Number (a[2]), Number (a[3]), Number (a[4])); break;
			case "show": Console.WriteLine (Show (Find (a[1]))); break;
			case "texts":
				// Only objects that are active in the hierarchy and carry a Text are listed, in
				// Engine.objects order.
				foreach (GameObject g in Engine.objects.Where (o => o.activeInHierarchy && o.GetComponent<Text> () != null))
					Console.WriteLine (g.name + ": " + g.GetComponent<Text> ().text);
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.All) Console.WriteLine (p.Key + " = " + p.Value);
				break;
			default: Console.WriteLine ("unknown command: " + a[0]); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			// Indexing past the typed words throws IndexOutOfRangeException. For example, "wait"
			// alone prints "error: missing argument for wait". Exceptions of any other type are
			// not caught here.
			Console.WriteLine ("error: " + (e is IndexOutOfRangeException ? "missing argument for " + a[0] : e.Message));
		}
	}

	// One line: active flags, tag, pose and what the object's parts hold.
	public static string Show (GameObject g)
	{
		string s = g.name + " active=" + g.activeSelf + " inHierarchy=" + g.activeInHierarchy + " tag=" + g.tag
			+ " pos=" + g.transform.position + " rot=" + g.transform.eulerAngles;
		// Fragments are appended in the object's component order. A component that matches several
		// of the tests below adds one fragment for each.
		foreach (Component c in g.GetComponents ()) {
			if (c is Text t) s += " text=\"" + t.text + "\"";
			if (c is Button b) s += " button=" + (b.interactable ? "interactable" : "disabled");
			if (c is Slider sl) s += " slider=" + sl.value;
			if (c is Image i) s += " image=" + (i.enabled ? "on" : "off") + " sprite=" + i.overrideSprite + " size=" + i.rectTransform.sizeDelta;
			// If the material is null, the ?. makes both the name and the colour print as empty.
			if (c is Renderer r) s += " renderer=" + (r.enabled ? "on" : "off") + " material=" + r.material?.name + " color=" + r.material?.color;
			if (c is Rigidbody rb) s += " velocity=" + rb.velocity + " kinematic=" + rb.isKinematic + " drag=" + rb.drag;
			if (c is Camera cam) s += " camera=" + (cam.enabled ? "on" : "off");
			if (c is Collider col) s += " collider=" + (col.enabled ? "on" : "off") + (col.isTrigger ? " trigger" : "");
		}
		return s;
	}
}
