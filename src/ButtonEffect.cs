using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	// A pulse that hints at the object, until iTween.Stop ends it.
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
