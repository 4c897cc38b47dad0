// Stand-in for Unity's UI, event system and events: the members the scripts use, as plain holders.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();
		public void AddListener (UnityAction call) { listeners.Add (call); }

		// A listener's exception is logged, as Unity does, and the others still run.
		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				try {
					call ();
				} catch (System.Exception e) {
					Engine.LogException (e);
				}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject { get; set; }
	}

	// Pointer-down and pointer-up events on an object, in the shortest form of Unity's EventTrigger.
	public class EventTrigger : MonoBehaviour
	{
		public UnityEvent pointerDown = new UnityEvent ();
		public UnityEvent pointerUp = new UnityEvent ();
	}
}

namespace UnityEngine.UI
{
	public class RectTransform
	{
		public Vector2 sizeDelta;
	}

	public class Text : Behaviour
	{
		public string text = "";
		public int resizeTextMaxSize;
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
		public RectTransform rectTransform = new RectTransform ();
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
