// Stand-in for the Unity player loop, facing the host (the player and the tests): the list of scenes,
// loading a scene, running frames (0.02 s each, one physics step), reported contacts and the tilt
// and wheel slip the player sets. Physics is plain: bodies never move; contacts come from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static Action<string> Output = Console.WriteLine;
		public static string Scene { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string pendingLevel;
		internal static double now;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<WheelCollider> wheels = new List<WheelCollider>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Contact> contacts = new List<Contact>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frame;

		class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public double wake; public int frame; public bool done; }
		class Contact { public Collider a, b; public bool entered; }

		// Builds the scene from the list; its objects get Awake, then Start.
		public static bool Load(string name)
		{
			if (!Scenes.TryGetValue(name, out var build))
			{
				Debug.Log($"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			objects.Clear(); behaviours.Clear(); wheels.Clear(); routines.Clear(); contacts.Clear(); doomed.Clear();
			pendingLevel = null;
			Scene = name;
			building = true;
			try { build(); } finally { building = false; }
			foreach (var g in objects.ToArray()) if (g.activeInHierarchy) Awaken(g, false);
			// Start runs before the first frame, so no touch can come before it.
			foreach (var mb in behaviours.ToArray()) Begin(mb);
			return true;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			foreach (var mb in behaviours.ToArray()) Begin(mb);
			if (Time.timeScale > 0)
			{
				Time.deltaTime = Step;
				Each(mb => mb.fixedUpdate);
				foreach (var w in wheels.ToArray()) if (w.gameObject.activeInHierarchy) w.Step(Step);
				foreach (var c in contacts.ToArray())
				{
					if (!Live(c.a) || !Live(c.b)) continue;
					var enter = !c.entered;
					c.entered = true;
					Deliver(c, enter ? mb => mb.triggerEnter : mb => mb.triggerStay);
				}
			}
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			Each(mb => mb.update);
			foreach (var r in routines.ToArray())
				if (!r.done && r.frame != frame && now >= r.wake - 1e-6) Advance(r);
			routines.RemoveAll(r => r.done);
			Each(mb => mb.lateUpdate);
			foreach (var o in doomed.ToArray()) Remove(o);
			doomed.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		// A contact reported while physics is paused (timeScale 0) begins at the next physics step.
		public static void Touch(Collider a, Collider b)
		{
			// Unity sends trigger messages only when one collider of the pair is a trigger and one
			// side has a Rigidbody; here every reported pair gets them, with no such test.
			var c = new Contact { a = a, b = b };
			contacts.Add(c);
			if (Time.timeScale > 0 && Live(a) && Live(b))
			{
				c.entered = true;
				Deliver(c, mb => mb.triggerEnter);
			}
		}

		public static void Untouch(GameObject a, string b)
		{
			foreach (var c in contacts.Where(c => c.a.gameObject == a && Matches(c.b.gameObject, b) || c.b.gameObject == a && Matches(c.a.gameObject, b)).ToArray())
			{
				contacts.Remove(c);
				if (c.entered && Live(c.a) && Live(c.b)) Deliver(c, mb => mb.triggerExit);
			}
		}

		public static void Slip(WheelCollider wheel, float sidewaysSlip) => wheel.slip = sidewaysSlip;
		public static void Tilt(float x) => Input.acceleration = new Vector3(x, Input.acceleration.y, Input.acceleration.z);

		// Objects of this scene named so, or ending in the path "a/b".
		public static IEnumerable<GameObject> FindAll(string path, bool inactiveToo) =>
			objects.Where(g => (inactiveToo || g.activeInHierarchy) && Matches(g, path));

		static bool Matches(GameObject g, string path)
		{
			var t = g.transform;
			foreach (var part in path.Split('/').Reverse())
			{
				if (t is null || t.name != part) return false;
				t = t.parent;
			}
			return true;
		}

		static bool Live(Collider c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		// A trigger message goes to the scripts of the collider's object and of its Rigidbody's object,
		// disabled ones too.
		static void Deliver(Contact c, Func<MonoBehaviour, Action<Collider>> pick)
		{
			foreach (var (self, other) in new[] { (c.a, c.b), (c.b, c.a) })
			{
				var owners = new List<GameObject> { self.gameObject };
				var body = self.attachedRigidbody?.gameObject;
				if (body is not null && body != self.gameObject) owners.Add(body);
				foreach (var mb in owners.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
					if (pick(mb) is Action<Collider> a) Call(() => a(other));
			}
		}

		static void Each(Func<MonoBehaviour, Action> pick)
		{
			foreach (var mb in behaviours.ToArray())
			{
				var a = pick(mb);
				if (a is null || !Live(mb)) continue;
				Begin(mb);
				if (Live(mb)) Call(a);
			}
		}

		static void Begin(MonoBehaviour mb)
		{
			if (mb.started || !Live(mb)) return;
			mb.started = true;
			if (mb.start is not null) Call(mb.start);
		}

		internal static void Call(Action a)
		{
			try { a(); }
			catch (Exception e) { Output($"{e.GetType().Name}: {e.Message} (in {e.TargetSite?.DeclaringType?.Name}.{e.TargetSite?.Name})"); }
		}

		static MethodInfo Method(Type t, string name)
		{
			if (!methods.TryGetValue((t, name), out var m))
				methods[(t, name)] = m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		static T Bind<T>(MonoBehaviour mb, string name) where T : Delegate
		{
			var m = Method(mb.GetType(), name);
			// A Start or other message method returning IEnumerator, which Unity would run as a
			// coroutine, stays unbound here and is never called.
			return m is null || m.ReturnType != typeof(void) ? null : (T)m.CreateDelegate(typeof(T), mb);
		}

		internal static void Added(Component c)
		{
			if (c is WheelCollider w) wheels.Add(w);
			if (c is not MonoBehaviour mb) return;
			mb.awake = Bind<Action>(mb, "Awake");
			mb.start = Bind<Action>(mb, "Start");
			mb.fixedUpdate = Bind<Action>(mb, "FixedUpdate");
			mb.update = Bind<Action>(mb, "Update");
			mb.lateUpdate = Bind<Action>(mb, "LateUpdate");
			mb.triggerEnter = Bind<Action<Collider>>(mb, "OnTriggerEnter");
			mb.triggerStay = Bind<Action<Collider>>(mb, "OnTriggerStay");
			mb.triggerExit = Bind<Action<Collider>>(mb, "OnTriggerExit");
			behaviours.Add(mb);
			if (c.gameObject.activeInHierarchy) Awaken(c.gameObject, false);
		}

		// Awake runs once, when the object is first active (never while a scene is being built).
		internal static void Awaken(GameObject g, bool children)
		{
			if (building) return;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (mb.awoken) continue;
				mb.awoken = true;
				if (mb.awake is not null) Call(mb.awake);
			}
			if (children)
				foreach (var t in g.transform.children.ToArray())
					if (t.gameObject.activeInHierarchy) Awaken(t.gameObject, true);
		}

		// Coroutines stop when their object goes inactive.
		internal static void Deactivated()
		{
			foreach (var r in routines) if (!r.owner.gameObject.activeInHierarchy) r.done = true;
		}

		internal static void StartRoutine(MonoBehaviour mb, string name)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.Log($"Coroutine '{name}' couldn't be started because the game object '{mb.name}' is inactive!");
				return;
			}
			var m = Method(mb.GetType(), name);
			if (m is null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.Log($"Coroutine '{name}' couldn't be started!");
				return;
			}
			var r = new Routine { owner = mb, name = name, body = (IEnumerator)m.Invoke(mb, null) };
			routines.Add(r);
			Advance(r);
		}

		internal static void StopRoutine(MonoBehaviour mb, string name)
		{
			foreach (var r in routines) if (r.owner == mb && r.name == name) r.done = true;
		}

		static void Advance(Routine r)
		{
			var more = false;
			Call(() => more = r.body.MoveNext());
			if (!more) { r.done = true; return; }
			r.frame = frame;
			// Any other yielded value, including a nested IEnumerator, waits one frame only; Unity
			// waits for a nested routine to finish.
			r.wake = r.body.Current is WaitForSeconds w ? now + w.seconds : now;
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (var t in g.transform.children.ToArray()) Remove(t.gameObject);
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
				foreach (var c in g.components.ToArray()) Remove(c);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
				if (c is WheelCollider w) wheels.Remove(w);
			}
		}
	}
}
