/*
 * Holds only an audio clip for picking up the power-up.
 */
using UnityEngine;

public class CustomizablePowerUp : MonoBehaviour {

	public AudioClip pickUpSound;
}
