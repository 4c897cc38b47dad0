// Stand-in for the Unity engine: objects, components, game objects, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { bool an = !a, bn = !b; return an || bn ? an && bn : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override string ToString () { return name; }

		public static void Destroy (Object o) { if (o) Engine.pendingDestroy.Add (o); }
		/// <summary>
		/// The cast makes passing a component throw InvalidCastException in this stub, unlike
		/// Unity, which accepts a component and keeps its game object.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).transform.root.gameObject.kept = true; }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c)) return c;
			return null;
		}

		// Copies the hierarchy under original; fields that point inside it point at the copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			var map = new Dictionary<Object, Object> ();
			var pairs = new List<(Component, Component)> ();
			GameObject copy = CopyTree (source.transform, null, map, pairs);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			// Every instance field is copied, private and unserialized ones too, and only arrays
			// of Objects are rebuilt. Other references, such as lists, are shared with the source.
			// Unity clones serialized fields only and deep-copies serialized lists.
			foreach (var (from, to) in pairs)
				for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType)
					if (t != typeof (MonoBehaviour))
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue (to, Remap (f.GetValue (from), map));
			return copy;
		}

		static GameObject CopyTree (Transform from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject go = new GameObject (from.gameObject.name);
			go.tag = from.gameObject.tag;
			go.active = from.gameObject.active;
			go.transform.SetParentRaw (parent);
			go.transform.localPosition = from.localPosition;
			go.transform.localRotation = from.localRotation;
			map[from.gameObject] = go;
			map[from] = go.transform;
			foreach (Component c in from.gameObject.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				go.Attach (n);
				map[c] = n;
				pairs.Add ((c, n));
			}
			foreach (Transform child in from.children)
				CopyTree (child, go.transform, map, pairs);
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object n)) return n;
			if (value is Array a && typeof (Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
				Array r = Array.CreateInstance (a.GetType ().GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue (Remap (a.GetValue (i), map), i);
				return r;
			}
			return value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step ()) Engine.coroutines.Add (c);
			return c;
		}

		public static void print (object message) { Debug.Log (message); }

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		// Calls the message by name, private ones too; an exception is logged as Unity does.
		internal void Send (string message, params object[] args)
		{
			var key = (GetType (), message);
			if (!messages.TryGetValue (key, out MethodInfo m))
				messages[key] = m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Engine.LogException (e.InnerException);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal bool done;

		// Runs to the next yield; false when the routine has ended.
		internal bool Step ()
		{
			try {
				if (!routine.MoveNext ()) return false;
			} catch (Exception e) {
				Engine.LogException (e);
				return false;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait != null ? wait.seconds : 0) - 1e-6;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add (c);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			if (!value) Engine.StopInactiveCoroutines ();
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public Component[] GetComponents () { return components.ToArray (); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		// Public array fields left null get an empty array, as Unity's scene loading gives them.
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType.IsArray && f.GetValue (c) == null)
					f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
			Attach (c);
			return c;
		}

		public static GameObject Find (string name)
		{
			// This stub matches the whole name only, unlike Unity, whose Find also takes a path
			// with slashes.
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw (Transform value)
		{
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation (d);
		}

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
