// Stand-in for the Unity engine: the frame loop, scene loading, time, input and the printed output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// The stand-in's own entry point: the host registers scene builders and runs frames through it.
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly HashSet<Object> pendingDestroy = new HashSet<Object> ();
		internal static string pendingLevel;

		// One frame: Awake, Start, FixedUpdate, physics, Update, coroutines, LateUpdate, OnGUI.
		public static void Frame ()
		{
			// Every frame has the same deltaTime, FrameTime scaled by timeScale; Unity measures it
			// from real frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			string loading = pendingLevel;
			Application.isLoadingLevel = loading != null;
			List<MonoBehaviour> scripts = objects.Where (g => (loading == null || g.transform.root.gameObject.kept))
				.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour m in scripts)
				if (!m.awoken && m.gameObject.activeInHierarchy) { m.awoken = true; m.Send ("Awake"); }
			foreach (MonoBehaviour m in scripts)
				if (m.awoken && !m.started && Running (m, false)) { m.started = true; m.Send ("Start"); }
			Send (scripts, "FixedUpdate");
			if (loading == null) Physics.Step ();
			Send (scripts, "Update");
			foreach (Coroutine c in coroutines.ToList ())
				if (!c.done && Time.time >= c.resumeAt && c.owner && scripts.Contains (c.owner) && c.owner.gameObject.activeInHierarchy)
					c.done = !c.Step ();
			coroutines.RemoveAll (c => c.done);
			Send (scripts, "LateUpdate");
			// OnGUI runs once per frame here; Unity may call it several times per frame, once for
			// each GUI event.
			Send (scripts, "OnGUI");
			foreach (Object o in pendingDestroy.ToList ()) DestroyNow (o);
			pendingDestroy.Clear ();
			if (loading != null) {
				foreach (GameObject g in objects.ToList ())
					if (g.transform.parent == null && !g.kept) DestroyNow (g);
				pendingLevel = null;
				Application.isLoadingLevel = false;
				Application.loadedLevelName = loading;
				scenes[loading] ();
				Debug.Log ("Scene " + loading);
			}
			Input.keysDown.Clear ();
		}

		// Frames for the given seconds of game time.
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++) Frame ();
		}

		// Starts a scene at once (the host's first scene, or a test's).
		public static void Load (string scene)
		{
			Application.LoadLevel (scene);
			Frame ();
		}

		// Forgets every object and all running state, for a fresh start.
		public static void Reset ()
		{
			objects.Clear ();
			coroutines.Clear ();
			pendingDestroy.Clear ();
			pendingLevel = null;
			Physics.contacts.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear ();
			AudioListener.pause = false;
			Application.loadedLevelName = "";
		}

		static bool Running (MonoBehaviour m, bool started = true)
		{
			return !m.destroyed && m.enabled && (m.started || !started) && m.gameObject.activeInHierarchy;
		}

		static void Send (List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour m in scripts)
				if (Running (m)) m.Send (message);
		}

		static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			if (!(o is GameObject g)) {
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (Transform child in g.transform.children.ToList ()) DestroyNow (child.gameObject);
			g.transform.SetParentRaw (null);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove (g);
		}

		internal static void StopInactiveCoroutines ()
		{
			foreach (Coroutine c in coroutines)
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void LogException (Exception e)
		{
			string where = e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ();
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " " + where);
		}
	}

	public static class Time
	{
		public static float deltaTime = Engine.FrameTime;
		public static float timeScale = 1;
		internal static double time;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		/// <summary>
		/// Errors print just like plain logs; Unity marks them as errors.
		/// </summary>
		public static void LogError (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static bool isLoadingLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		// Takes effect over the next frame.
		public static void LoadLevel (string name)
		{
			if (Engine.scenes.ContainsKey (name)) Engine.pendingLevel = name;
			else Debug.LogError ("Level '" + name + "' couldn't be loaded");
		}

		public static event Action quitting;
		/// <summary>
		/// Only prints the address; no browser opens, unlike Unity.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
		/// <summary>
		/// Prints and raises quitting, but the process keeps running, whereas a built Unity player
		/// exits.
		/// </summary>
		public static void Quit () { Console.WriteLine ("Quit"); quitting?.Invoke (); }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Input as the host sets it: a key press lasts one frame.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static void Press (KeyCode key) { keysDown.Add (key); }

		internal static void Clear ()
		{
			keysDown.Clear ();
			acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Handheld
	{
		public static void Vibrate () { Console.WriteLine ("Vibrate"); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		/// <summary>
		/// Only prints the texture name; position and scaleMode are ignored, and nothing is drawn
		/// as Unity would.
		/// </summary>
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { Console.WriteLine ("DrawTexture " + image?.name); }
	}
}
