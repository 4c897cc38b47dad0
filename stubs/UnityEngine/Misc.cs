// Stand-in for the Unity engine: saved settings, sound, cameras, renderers and the plain asset types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Kept in the file named by PLAYERPREFS (default playerprefs.txt), written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string path;

		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
				values = new Dictionary<string, object> ();
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						string[] part = line.Split ('\t');
						values[part[0]] = part[1] == "int" ? int.Parse (part[2]) : part[1] == "float" ? float.Parse (part[2], CultureInfo.InvariantCulture) : (object)part[2];
					}
				return values;
			}
		}

		static void Set (string key, object value)
		{
			Values[key] = value;
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (path, values.Select (p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T> (string key, T defaultValue) { return Values.TryGetValue (key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return Values; } }

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}
	}

	public class Texture : Object { public Texture (string name) { this.name = name; } }
	public class Sprite : Object { public Sprite (string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip (string name) { this.name = name; } }

	public class Material : Object
	{
		public Color color = Color.white;
		internal Renderer owner;
		public Material (string name) { this.name = name; }
	}

	// Its material is its own: the first read copies a shared one.
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;

		public Material material {
			get {
				// The copy keeps the shared material's name, where Unity adds an " (Instance)"
				// suffix.
				if (shared != null && shared.owner != this) shared = new Material (shared.name) { color = shared.color, owner = this };
				return shared;
			}
			set { shared = value; }
		}
	}

	public class Camera : Behaviour { }

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		public AudioRolloffMode rolloffMode;

		public void Play () { if (clip != null) Console.WriteLine ("Play " + clip.name); }
		/// <summary>
		/// Stop does nothing and Play only prints the clip name; no sound plays, unlike Unity.
		/// </summary>
		public void Stop () { }
	}
}
