// Stand-in for the Unity engine's own loop, which the scripts never call: the scenes in build
// order, loading, messages (Awake, OnEnable, Start, FixedUpdate, Update, OnGUI, triggers and
// collisions), Invoke, coroutines, deferred Destroy, input and what the player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour script;
			public string method;
			public double due;
		}

		class Routine
		{
			public MonoBehaviour script;
			public IEnumerator steps;
			public double until;
			public int after;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> destroys = new List<Object>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static bool mouse;
		static bool nextMouse, loading;
		internal static int loadedLevel = -1;
		internal static int? pending;
		internal static double time;
		static int frame;
		static readonly Dictionary<string, int> repeats = new Dictionary<string, int>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>What GUI drew in the last frame.</summary>
		public static readonly List<string> Gui = new List<string>();
		/// <summary>Where log lines, scene loads, opened URLs, ads and the quit go.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static bool Quit;
		public static IEnumerable<GameObject> Objects => objects;
		public static IDictionary<string, int> Prefs => PlayerPrefs.values;
		public static string SceneName => loadedLevel < 0 ? "" : scenes[loadedLevel].name;

		/// <summary>Adds a scene to the build order, with the code that builds its objects.</summary>
		public static void Register(string name, Action build) => scenes.Add((name, build));

		/// <summary>Forgets the scene and everything pending, as a fresh start of the program.</summary>
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			keys.Clear();
			nextKeys.Clear();
			mouse = nextMouse = Quit = Advertisement.ready = false;
			loadedLevel = -1;
			pending = null;
			time = frame = 0;
			repeats.Clear();
			Time.timeScale = 1f;
			QualitySettings.SetQualityLevel(0);
			Input.acceleration = Vector3.zero;
			Gui.Clear();
		}

		/// <summary>Until EndRepeats, a line already reported is only counted, as a collapsed console shows it.</summary>
		internal static void Report(string line)
		{
			if (repeats.ContainsKey(line)) repeats[line]++;
			else
			{
				repeats[line] = 0;
				Output(line);
			}
		}

		/// <summary>Reports how often each line repeated since the last call.</summary>
		public static void EndRepeats()
		{
			foreach (var pair in repeats.Where(p => p.Value > 0)) Output("  (" + pair.Key + ": " + pair.Value + " more times)");
			repeats.Clear();
		}

		public static void PressKey(KeyCode key) => nextKeys.Add(key);
		public static void PressMouse() => nextMouse = true;

		/// <summary>The object of that name, an active one first: a button can call a hidden object's script.</summary>
		public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? objects.FirstOrDefault(g => g.name == name);

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

		/// <summary>One frame of 1/60 s.</summary>
		public static void Step()
		{
			frame++;
			keys = new HashSet<KeyCode>(nextKeys);
			nextKeys.Clear();
			mouse = nextMouse;
			nextMouse = false;
			time += Time.deltaTime;
			if (Time.timeScale > 0) Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (NavMeshAgent agent in Live().SelectMany(g => g.GetComponents<NavMeshAgent>()).ToList())
				if (agent.enabled) agent.Walk();
			for (Pending due; (due = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null;)
			{
				invokes.Remove(due);
				if (due.script && due.script.gameObject) Call(due.script, due.method);
			}
			foreach (Routine r in routines.ToList())
				if (r.script && frame > r.after && time + 1e-6 >= r.until) Advance(r);
			Gui.Clear();
			Broadcast("OnGUI");
			keys.Clear();
			mouse = false;
			Flush();
		}

		/// <summary>End-of-frame work: deferred Destroy, a pending scene load, then the Start of
		/// scripts that became active, so that they start before anything else reaches them.</summary>
		public static void Flush()
		{
			foreach (Object o in destroys.ToList()) Kill(o);
			destroys.Clear();
			if (pending is int index) Load(index);
			RunStarts();
		}

		static void Load(int index)
		{
			pending = null;
			foreach (GameObject g in objects.ToList()) Kill(g);
			invokes.Clear();
			routines.Clear();
			loadedLevel = index;
			Report("scene " + SceneName);
			loading = true;
			scenes[index].build();
			loading = false;
			foreach (GameObject g in objects.ToList())
				if (g.activeInHierarchy) Wake(g);
		}

		static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
				g.transform.parent?.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		static void Wake(GameObject g)
		{
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
			}
		}

		internal static void Activated(GameObject g)
		{
			if (loading || !g.activeInHierarchy) return;
			Wake(g);
			foreach (Transform child in g.transform.children.ToList()) Activated(child.gameObject);
		}

		internal static void Enabled(Behaviour b)
		{
			if (!loading && b is MonoBehaviour m && m.awoken && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in Live().ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()))
				if (b.awoken && !b.started && b.enabled)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Live().ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()))
				if (b && b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, message);
		}

		/// <summary>Only objects with colliders touch: one without gets a BoxCollider, the kind the scripts look up.</summary>
		static Collider ColliderOf(GameObject g) => g.GetComponent<Collider>() ?? g.AddComponent<BoxCollider>();

		/// <summary>Two active objects start or stop touching as triggers (OnTriggerEnter, OnTriggerExit), sent to both.</summary>
		public static void Touch(GameObject a, GameObject b, string message)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy) return;
			Collider ca = ColliderOf(a), cb = ColliderOf(b);
			foreach (MonoBehaviour s in a.GetComponents<MonoBehaviour>()) Call(s, message, cb);
			foreach (MonoBehaviour s in b.GetComponents<MonoBehaviour>()) Call(s, message, ca);
		}

		/// <summary>Two active objects collide: OnCollisionEnter, sent to both.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy) return;
			ColliderOf(a);
			ColliderOf(b);
			foreach (MonoBehaviour s in a.GetComponents<MonoBehaviour>()) Call(s, "OnCollisionEnter", new Collision { gameObject = b });
			foreach (MonoBehaviour s in b.GetComponents<MonoBehaviour>()) Call(s, "OnCollisionEnter", new Collision { gameObject = a });
		}

		/// <summary>Calls the named method on every script of the object; false when none has it.</summary>
		public static bool Send(GameObject g, string method, params object[] args)
		{
			bool found = false;
			foreach (MonoBehaviour s in g.GetComponents<MonoBehaviour>()) found |= Call(s, method, args);
			return found;
		}

		static bool Call(MonoBehaviour script, string name, params object[] args)
		{
			Type type = script.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] values = ps.Select((p, i) => Convert(i < args.Length ? args[i] : null, p.ParameterType)).ToArray();
			object result;
			try
			{
				result = m.Invoke(script, values);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Throw(e.InnerException);
				throw;
			}
			if (result is IEnumerator steps) Advance(new Routine { script = script, steps = steps });
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is string name && typeof(Object).IsAssignableFrom(type)) return Find(name);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
		static void Advance(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext()) return;
			r.after = frame;
			r.until = r.steps.Current is WaitForSeconds w ? time + w.seconds : 0;
			routines.Add(r);
		}
	}
}
