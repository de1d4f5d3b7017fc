/*
 * Picks up a power-up when a Player-tagged collider enters this trigger: the parent's
 * CustomizablePowerUp, cached in Start, is handed to PowerUpManager, its pickup sound plays if one
 * is set, and the whole parent object is destroyed.
 */
using UnityEngine;

public class TakeablePowerUp : MonoBehaviour {
	CustomizablePowerUp customPowerUp;

	// Use this for initialization
	void Start () {
		 customPowerUp = this.transform.parent.gameObject.GetComponent<CustomizablePowerUp>();
	}
	
	void OnTriggerEnter (Collider collider) {

		if(collider.tag == "Player"){
			PowerUpManager.Instance.Add(customPowerUp);

			if(customPowerUp.pickUpSound != null)
				AudioSource.PlayClipAtPoint(customPowerUp.pickUpSound, transform.position);


			// PlayClipAtPoint plays through its own temporary object, so destroying the parent
			// right after does not cut the sound off.
			Destroy(transform.parent.gameObject);
		}
	}
}
