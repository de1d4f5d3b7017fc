// Stand-in for the iTween plug-in, which no package registry serves: the tweens that the game's
// scripts call. A tween is a component on its object: after its delay it goes from the value it finds
// then to the target over its time, loops or ping-pongs where asked, and otherwise ends on the target
// exactly, sends oncomplete and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInSine, easeOutSine, easeInBack, easeOutBack, easeOutBounce }

	public enum LoopType { none, loop, pingPong }

	static readonly System.Random shaking = new System.Random();

	string kind;
	Hashtable args;
	float elapsed;
	bool running, add;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void RotateAdd (GameObject target, Hashtable args) { Launch(target, "rotate", args).add = true; }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void ShakeScale (GameObject target, Hashtable args) { Launch(target, "shake", args); }

	// Ends every tween on the object, with no oncomplete.
	public static void Stop (GameObject target) {
		foreach (Component c in target.components) if (c is iTween) Destroy(c);
	}

	// A new tween of the same kind replaces the running one.
	static iTween Launch (GameObject target, string kind, Hashtable args) {
		foreach (Component c in target.components) if (c is iTween t && t.kind == kind) Destroy(t);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		return tween;
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 current {
		get {
			if (kind == "move") return local ? transform.localPosition : transform.position;
			if (kind == "rotate") return local ? transform.localEulerAngles : transform.eulerAngles;
			return transform.localScale;
		}
		set {
			if (kind == "move" && local) transform.localPosition = value;
			else if (kind == "move") transform.position = value;
			else if (kind == "rotate" && local) transform.localEulerAngles = value;
			else if (kind == "rotate") transform.eulerAngles = value;
			else transform.localScale = value;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			from = current;
			// The shake's and RotateAdd's amounts; otherwise the axes given, the others staying as found.
			// The levels carry no path nodes, so a move along a path keeps the object where it is.
			to = kind == "shake" || add ? new Vector3() : from;
			to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
			if (add) to = from + to;
		}
		float t = (elapsed - delay) / time;
		if (t < 1 - 1e-4f) {
			Apply(Ease(t));
			return;
		}
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none) {
			current = kind == "shake" ? from : to;
			Destroy(this);
			if (args.ContainsKey("oncomplete")) {
				GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
			return;
		}
		elapsed -= time;
		if (loop == LoopType.pingPong) (from, to) = (to, from);
		Apply(Ease((elapsed - delay) / time));
	}

	void Apply (float e) {
		if (kind != "shake") {
			current = from + (to - from) * e;
			return;
		}
		Vector3 amount = Vector3.Scale(to, new Vector3(Shake(), Shake(), Shake()));
		current = from + amount * (1 - e);
	}

	static float Shake () { return (float)shaking.NextDouble() * 2 - 1; }

	float Ease (float t) {
		const float s = 1.70158f;
		EaseType type = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		switch (type) {
		case EaseType.easeInSine:
			return 1 - (float)Math.Cos(t * Math.PI / 2);
		case EaseType.easeOutSine:
			return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeInBack:
			return t * t * ((s + 1) * t - s);
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		case EaseType.easeOutBounce:
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		default:
			return t;
		}
	}
}

// The levels' paths are scene art, which is not written, so every path is empty.
public class iTweenPath : MonoBehaviour {
	public static Vector3[] GetPath (string requestedName) { return new Vector3[0]; }
}
