// Stand-in for the Unity engine (namespace UnityEngine), which no package registry serves: only the
// members that the game's scripts call, behaving as Unity does where the game relies on it.
// Engine.cs beside it runs the frames and does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null and is false.
		internal static bool Alive (Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive(o); }

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			if (Alive(obj) && !Engine.destroying.Contains(obj)) Engine.destroying.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// In this stub SetActive only sets the flag; Unity also sends OnEnable or OnDisable to the
		/// object's behaviours.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T> () where T : Component, new () { return (T)AddComponent(typeof(T)); }

		// Awake runs at once, on disabled components too.
		public Component AddComponent (Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			// In this stub Awake runs even when the object is inactive, whereas Unity waits until
			// the object is activated.
			Engine.Call(c, "Awake");
			return c;
		}

		public void SendMessage (string methodName) {
			if (!Engine.Send(this, methodName)) MonoBehaviour.print("SendMessage " + methodName + " has no receiver!");
		}

		// The active object of that name; null where it exists only inactive. The levels' art is not
		// written, so where the level holds no object of that name, a blank placeholder stands in.
		public static GameObject Find (string name) {
			bool inactive = false;
			foreach (GameObject g in Engine.objects) {
				if (g.name != name) continue;
				if (g.activeInHierarchy) return g;
				inactive = true;
			}
			return inactive ? null : Engine.Placeholder(name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	// Positions and scales are kept local; a child moves and scales with its parent.
	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		public Vector3 lossyScale {
			get { return (object)parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position {
			// The parent's rotation is ignored here, whereas Unity also turns the local position
			// by it.
			get { return (object)parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if ((object)parent == null) { localPosition = value; return; }
				Vector3 offset = value - parent.position, scale = parent.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, scale.z == 0 ? 0 : offset.z / scale.z);
			}
		}

		public Vector3 eulerAngles {
			// Here angles simply add and are never wrapped, so 400 stays 400, whereas Unity
			// composes them as rotations and keeps eulerAngles between 0 and 360.
			get { return (object)parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = (object)parent == null ? value : value - parent.eulerAngles; }
		}

		public void Rotate (Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Invoke(this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) { Engine.StartRoutine(this, null, routine); }

		// Stops every coroutine started under that name on this behaviour.
		public void StopCoroutine (string methodName) {
			foreach (Engine.Routine r in Engine.routines.FindAll(r => r.owner == this && r.name == methodName)) Engine.Stop(r);
		}

		public void Invoke (string methodName, float time) {
			Engine.Later(() => { if (this) Engine.Invoke(this, methodName); }, time);
		}

		/// <summary>
		/// A null message throws here, whereas Unity logs Null.
		/// </summary>
		public static void print (object message) { Engine.Say(message.ToString()); }
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public Vector3 center, size;
	}

	public class BoxCollider2D : Behaviour {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void Play () { Engine.Say("sound " + gameObject.name); }
		public void Stop () { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Engine.Say("sound " + clip.name); }
	}

	public class ParticleSystem : Component {
		public float startSize = 1;
		public void Play () { Engine.Say("particles " + gameObject.name); }
		public void Stop () { }
	}

	// Screen and world are one to one.
	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects) {
					Camera c = g.GetComponent<Camera>();
					// Any enabled camera on an active object counts here, whereas Unity takes only
					// a camera tagged MainCamera.
					if (c && c.enabled && g.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	// The pointer, which the host sets.
	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class Time {
		/// <summary>
		/// Fixed here at a thirtieth of a second, whereas Unity's value changes from frame to
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 1f / Engine.FramesPerSecond; } }
	}

	public static class Application {
		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) { Engine.loading = index; }
		public static void OpenURL (string url) { Engine.Say("url " + url); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class ExecuteInEditMode : Attribute {
	}
}
