using UnityEngine;

public class Eating_scene : MonoBehaviour {

	Vector3 size;
	int bites;

	void Awake () {
		size = transform.localScale;
	}

	// Each bite takes a quarter of the cupcake, toppings and all.
	void OnMouseDown () {
		bites++;
		float left = 1f - bites / 4f;
		iTween.ScaleTo(gameObject, iTween.Hash("x", size.x * left, "y", size.y * left, "time", 0.25f, "easetype", iTween.EaseType.linear, "oncomplete", "eaten"));
	}

	void eaten () {
		if (bites == 4) {
			Destroy(gameObject);
		}
	}
}
