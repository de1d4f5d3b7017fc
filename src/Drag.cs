/*
 * Lets the player drag an object with the pointer. Pressing stops its hint pulse and notes its
 * start, dragging follows the pointer in x and y, and triggers track what it is over. On release
 * it sends a message to the main camera's object and drops its dragging and pulse, or else it
 * tweens back.
 */
using UnityEngine;

public class Drag : MonoBehaviour {

	Vector3 start;
	GameObject over;

	void OnMouseDown () {
		start = transform.position;

		// stop the hint
		iTween.Stop(gameObject);
		// Stopping the pulse partway leaves the scale between 1 and 1.1, so it is reset.
		transform.localScale = new Vector2(1, 1);
	}

	void OnMouseDrag () {
		Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(pointer.x, pointer.y, transform.position.z);
	}

	void OnTriggerEnter (Collider other) {
		over = other.gameObject;
	}

	void OnTriggerExit (Collider other) {
		over = null;
	}

	void OnMouseUp () {
		// the level's script is sent the item's own name; the spoon goes only where its flag is open
		string message = over ? gameObject.name : null;
		if (message == "spoon") {
			message = null;
			if (over.name == "bowl" && GameManager.Instance.bowl) {
				GameManager.Instance.bowl = false;
				message = "bowl";
			}
			if (over.name == "tray" && GameManager.Instance.tray) {
				GameManager.Instance.tray = false;
				message = "tray";
			}
		}

		// fly back
		if (message == null) {
			iTween.MoveTo(gameObject, iTween.Hash("x", start.x, "y", start.y, "time", 0.5f, "easetype", iTween.EaseType.linear));
			return;
		}

		Camera.main.gameObject.SendMessage(message);
		Destroy(GetComponent<ButtonEffect>());
		Destroy(this);
	}
}
