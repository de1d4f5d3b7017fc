// Stand-in for the Unity player loop, which no package registry serves. Game time runs in fixed
// frames, 30 a second: Start on every enabled behaviour of every active object that has not started,
// then the frame's touch, then Update, then the coroutines and Invokes that are due, then Destroy and
// LoadLevel take effect. The host (the start, the tests, the example) builds the levels, runs the
// frames and passes on taps, drags and contacts; what a player would see or hear comes out as lines of text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const int FramesPerSecond = 30;

		internal class Routine {
			internal MonoBehaviour owner;
			internal string name;
			internal Action action;
			internal IEnumerator steps;
			internal int frame;
			internal double at;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int loading = -1;
		static List<Routine> invokes = new List<Routine>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int frame;
		static TextWriter output;
		static Action<int> build;

		static double now { get { return (double)frame / FramesPerSecond; } }

		// Ends whatever ran before and loads level 0 through the host's builder.
		public static void Start (TextWriter output, Action<int> build) {
			foreach (GameObject g in objects.ToArray()) g.kept = false;
			Engine.output = output;
			Engine.build = build;
			frame = 0;
			loading = -1;
			routines.Clear();
			invokes.Clear();
			Load(0);
		}

		public static void Say (string line) {
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1}", now, line));
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--) Frame();
		}

		// A touch comes within a frame, after its Starts and before its Updates.
		public static void Tap (GameObject g) {
			Frame(() => {
				Send(g, "OnMouseDown");
				Send(g, "OnMouseUp");
			});
		}

		// Over nothing where target is null; the pointer is then put beside the object. The contact ends
		// once the object is let go.
		public static void Drag (GameObject g, GameObject target) {
			Frame(() => {
				Send(g, "OnMouseDown");
				Input.mousePosition = target ? target.transform.position : g.transform.position + new Vector3(1, 1, 0);
				Send(g, "OnMouseDrag");
				if (target) Contact(g, target, "OnTriggerEnter");
				Send(g, "OnMouseUp");
				if (target) Contact(g, target, "OnTriggerExit");
			});
		}

		public static void Contact (GameObject a, GameObject b, string message = "OnTriggerEnter") {
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (cb) Send(a, message, cb);
			if (ca) Send(b, message, ca);
		}

		// The object of that name, active or not, without making a placeholder; null where there is none.
		public static GameObject Lookup (string name) {
			return objects.Find(g => g.name == name);
		}

		public static GameObject Placeholder (string name) {
			GameObject g = new GameObject(name);
			g.AddComponent<Renderer>();
			g.AddComponent<AudioSource>();
			g.AddComponent<ParticleSystem>();
			g.AddComponent<BoxCollider>();
			g.AddComponent<BoxCollider2D>();
			g.AddComponent<tk2dSprite>();
			g.AddComponent<tk2dSpriteAnimator>();
			return g;
		}

		static void Frame (Action touch = null) {
			frame++;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started) { b.started = true; Call(b, "Start"); }
			}
			touch?.Invoke();
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started) Call(b, "Update");
			}
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner) Stop(r);
				else if (frame >= r.frame && now >= r.at - 1e-6 && routines.Contains(r)) Step(r);
			}
			foreach (Routine r in invokes.ToArray()) {
				if (now < r.at - 1e-6) continue;
				invokes.Remove(r);
				r.action();
			}
			Flush();
			if (loading < 0) return;
			int level = loading;
			loading = -1;
			Load(level);
		}

		// Every object not kept by DontDestroyOnLoad goes; then the host builds the level.
		static void Load (int level) {
			destroying.AddRange(objects.FindAll(g => !Root(g).kept));
			Flush();
			build(level);
			Flush();
		}

		static GameObject Root (GameObject g) {
			while ((object)g.transform.parent != null) g = g.transform.parent.gameObject;
			return g;
		}

		static void Flush () {
			while (destroying.Count > 0) {
				Object o = destroying[0];
				destroying.RemoveAt(0);
				if (o is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					continue;
				}
				foreach (GameObject g in objects.ToArray()) {
					for (GameObject up = g; ; up = up.transform.parent.gameObject) {
						if (ReferenceEquals(up, o)) {
							g.destroyed = true;
							foreach (Component k in g.components) k.destroyed = true;
							objects.Remove(g);
							break;
						}
						if ((object)up.transform.parent == null) break;
					}
				}
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray()) {
				if (!g.activeInHierarchy || destroying.Contains(g)) continue;
				foreach (Component c in g.components) {
					if (c is MonoBehaviour b && b.enabled && !destroying.Contains(b)) list.Add(b);
				}
			}
			return list;
		}

		// Unity's messages reach methods of any access, declared on the class or a class it derives from.
		static MethodInfo Method (Type type, string name, int parameters) {
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == parameters) found = m;
				}
			}
			return methods[(type, name, parameters)] = found;
		}

		internal static object Invoke (object target, string name, params object[] args) {
			return Method(target.GetType(), name, args.Length).Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Calls the method where the behaviour has one; one that returns IEnumerator runs as a coroutine.
		internal static bool Call (Component c, string name, params object[] args) {
			if (!(c is MonoBehaviour b) || Method(b.GetType(), name, args.Length) == null) return false;
			if (Invoke(b, name, args) is IEnumerator steps) StartRoutine(b, null, steps);
			return true;
		}

		internal static bool Send (GameObject g, string name, params object[] args) {
			bool received = false;
			foreach (Component c in g.components.ToArray()) received |= Call(c, name, args);
			return received;
		}

		internal static void StartRoutine (MonoBehaviour owner, string name, IEnumerator steps) {
			Routine r = new Routine { owner = owner, name = name, steps = steps };
			routines.Add(r);
			Step(r);
		}

		internal static void Stop (Routine r) { routines.Remove(r); }

		static void Step (Routine r) {
			if (!r.steps.MoveNext()) { Stop(r); return; }
			r.frame = frame + 1;
			r.at = now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static void Later (Action action, float time) {
			invokes.Add(new Routine { action = action, at = now + time });
		}
	}
}
