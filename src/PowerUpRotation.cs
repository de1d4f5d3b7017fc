/*
 * Spins the object about its local z axis at rotationSpeed degrees per second, turning the
 * opposite way when reverse is set; the two setters change either value while it runs.
 */
using UnityEngine;

public class PowerUpRotation : MonoBehaviour {

	public bool reverse;
	public float rotationSpeed = 99.0f;

 	// Update is called once per frame
	void Update () {
		if (reverse) {
			transform.Rotate (new Vector3(0,0,-1) * Time.deltaTime * rotationSpeed);
		} else {
			transform.Rotate (new Vector3(0,0,1) * Time.deltaTime * rotationSpeed);
		}
	}

	public void SetRotationSpeed(float speed){
		rotationSpeed = speed;
	}

	public void SetReverse(bool reverse){
		this.reverse = reverse;
	}

}
