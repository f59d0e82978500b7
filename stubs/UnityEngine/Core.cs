// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, Camera and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// Unity treats a missing or destroyed object as false.
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		// Takes effect at the end of the frame.
		public static void Destroy(Object o) { if (o is not null) Engine.doomed.Add(o); }
		/// <summary>
		/// Gives the bare name; Unity's ToString adds the type in parentheses, e.g. "Tractor1
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				Add((Component)Activator.CreateInstance(t));
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			var was = activeInHierarchy;
			active = value;
			// Only Awake for newly active objects and the stopping of coroutines follow; Unity
			// also sends OnEnable and OnDisable here, which this stub never calls.
			if (!was && activeInHierarchy) Engine.Awaken(this, true);
			if (was && !activeInHierarchy) Engine.Deactivated();
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		public static GameObject Find(string name) => Engine.FindAll(name, false).FirstOrDefault();
		/// <summary>
		/// A tag with no active match gives null here; Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field; Unity's enabled property also sends OnEnable or OnDisable when it
		/// changes.
		/// </summary>
		public bool enabled = true;
	}

	public class Camera : Behaviour { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal Action awake, start, fixedUpdate, update, lateUpdate;
		internal Action<Collider> triggerEnter, triggerStay, triggerExit;

		public void StartCoroutine(string methodName) => Engine.StartRoutine(this, methodName);
		public void StopCoroutine(string methodName) => Engine.StopRoutine(this, methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world pose, as Unity does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent is null ? localPosition : parent.rotation * Vector3.Scale(parent.lossyScale, localPosition) + parent.position;
			set
			{
				if (parent is null) { localPosition = value; return; }
				var s = parent.lossyScale;
				var v = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// Direct children, inactive ones too; "a/b" walks down.
		public Transform FindChild(string name)
		{
			var t = this;
			foreach (var part in name.Split('/'))
				if ((t = t?.children.FirstOrDefault(c => c.name == part)) is null) return null;
			return t;
		}

		public bool IsChildOf(Transform t)
		{
			for (var p = this; p is not null; p = p.parent) if (p == t) return true;
			return false;
		}

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 euler) => Rotate(euler.x, euler.y, euler.z);

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		/// <summary>
		/// Only localPosition x and y; Unity measures anchoredPosition from the anchors and pivot,
		/// which this stub does not have.
		/// </summary>
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
