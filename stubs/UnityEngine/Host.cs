// Stand-in for the Unity engine's player loop (not the engine): the program that runs the game loads
// the scene through it, steps the frames, sets the pointer and keys, and reads what a device would
// have shown (sounds, vibration, animations, logs) from its record.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static bool loading = true;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Component> awake = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Action> nextFrame = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<string> record = new List<string>();
		internal static double time;
		internal static float deltaTime;
		internal static Vector2 pointer;
		internal static bool held, wasHeld;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static int frames;

		internal class Timer { internal MonoBehaviour owner; internal string method; internal double at; internal float repeat; }

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		public static int FrameCount { get { return frames; } }

		/// <summary>Ends the scene's loading: Awake, then OnEnable, for every active object's scripts.</summary>
		public static void Load()
		{
			loading = false;
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && go.activeInHierarchy) Activated(go);
		}

		/// <summary>One frame: physics, Start, Update, Invoke timers, coroutines, LateUpdate.</summary>
		public static void Step(float dt)
		{
			time += dt;
			deltaTime = dt;
			foreach (Rigidbody body in Live<Rigidbody>())
			{
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity += Physics.gravity * dt;
				body.transform.position += body.velocity * dt;
			}
			List<MonoBehaviour> scripts = Live<MonoBehaviour>().Where(s => s.enabled).ToList();
			foreach (MonoBehaviour s in scripts)
				if (started.Add(s)) Send(s, "Start");
			// A script that an earlier one turned off this frame is skipped, as in Unity.
			foreach (MonoBehaviour s in scripts) if (s.enabled && s.gameObject.activeInHierarchy) Send(s, "Update");
			foreach (Action a in nextFrame.ToList()) { nextFrame.Remove(a); Guard(a); }
			foreach (Timer t in timers.Where(t => t.at <= time).OrderBy(t => t.at).ToList())
			{
				if (!timers.Contains(t)) continue;
				if (t.repeat < 0) timers.Remove(t); else t.at += Math.Max(t.repeat, 0.0001);
				MethodInfo m = Find(t.owner.GetType(), t.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
				else Call(t.owner, m, null);
			}
			foreach (Coroutine c in routines.ToList())
				if (!c.done && c.resumeAt <= time) Advance(c);
			routines.RemoveAll(c => c.done);
			foreach (MonoBehaviour s in scripts) if (s.enabled && s.gameObject.activeInHierarchy) Send(s, "LateUpdate");
			if (frames++ == 0)
				foreach (MonoBehaviour s in Live<MonoBehaviour>()) Send(s, "OnApplicationPause", false);
			wasHeld = held;
			keysUp.Clear();
		}

		/// <summary>Where the pointer is this frame and whether it is pressed.</summary>
		public static void Pointer(Vector2 position, bool pressed) { pointer = position; held = pressed; }
		public static void KeyUp(KeyCode key) { keysUp.Add(key); }

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour s in Live<MonoBehaviour>()) Send(s, "OnApplicationPause", paused);
		}

		/// <summary>Types into the open on-screen keyboard and closes it; null cancels it.</summary>
		public static bool Type(string text)
		{
			TouchScreenKeyboard k = TouchScreenKeyboard.open;
			if (k == null || !k.active) return false;
			k.active = false;
			k.wasCanceled = text == null;
			k.done = text != null;
			if (text != null) k.text = text;
			TouchScreenKeyboard.open = null;
			return true;
		}

		/// <summary>Runs an action on the next frame, as an answer from a device or a service arrives.</summary>
		public static void NextFrame(Action action) { nextFrame.Add(action); }

		public static void Record(string line) { record.Add(line); }

		public static List<string> TakeRecord()
		{
			List<string> lines = new List<string>(record);
			record.Clear();
			return lines;
		}

		static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		internal static void Wake(Component c)
		{
			if (!awake.Add(c)) return;
			Send(c, "Awake");
			if (c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList())
			{
				if (!awake.Contains(c)) Wake(c);
				else if (c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToList()) Activated(child.gameObject);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour) || !awake.Contains(c)) continue;
				((MonoBehaviour)c).StopAllCoroutines();
				if (((MonoBehaviour)c).enabled) Send(c, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Deactivated(child.gameObject);
		}

		internal static void AddTimer(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, at = time + delay, repeat = repeat });
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more) { c.done = true; return; }
			// A WWW has its answer at once, so it waits a frame like null or 0.
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.resumeAt = w != null ? time + w.seconds : time + 1e-9;
		}

		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[key] = m;
			return m;
		}

		internal static void Send(Component c, string name, object value = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m != null) Call(c, m, value);
		}

		/// <summary>Calls a script's method; an exception is logged as an error and the frame goes on.</summary>
		internal static void Call(object target, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value == null ? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null)
				: ps[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, ps[0].ParameterType) };
			object result = null;
			Guard(() => result = m.Invoke(target, args));
			if (result is IEnumerator && target is MonoBehaviour) StartRoutine((MonoBehaviour)target, (IEnumerator)result, null);
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				MethodBase at = e.TargetSite;
				Debug.LogError(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.DeclaringType.Name + "." + at.Name + ")"));
			}
		}
	}
}
