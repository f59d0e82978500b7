// Stand-in for Unity's UI: UnityEngine.UI (Button, Image, Text), UnityEngine.Events (UnityEvent)
// and UnityEngine.EventSystems (EventTrigger holding the pointer-down and pointer-up events).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (var l in listeners.ToArray()) Engine.Call(() => l()); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public Image image;
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.EventSystems
{
	using UnityEngine.Events;

	public class EventTrigger : Behaviour
	{
		/// <summary>
		/// Unity's EventTrigger keeps a list of entries by event type; here pointer down and up are
		/// two fixed events.
		/// </summary>
		public UnityEvent pointerDown = new UnityEvent(), pointerUp = new UnityEvent();
	}
}
