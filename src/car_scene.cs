/*
 * Plays the car intro: both tyres keep spinning at -720 degrees every 2 seconds, that is 360
 * degrees per second, while the car drives linearly to x 6.64 over 6 seconds, and the end of that
 * move calls Start_action, which loads scene 4.
 */
using UnityEngine;

public class car_scene : MonoBehaviour {

	void Start ()
	{
		iTween.RotateAdd (GameObject.Find ("tyre1"),iTween.Hash ("z",-720f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.RotateAdd (GameObject.Find ("tyre2"),iTween.Hash ("z",-720f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

		iTween.MoveTo (GameObject.Find ("car"),iTween.Hash ("x",6.64f,"time",6f,"easetype",iTween.EaseType.linear,"oncomplete","Start_action","oncompletetarget",gameObject));
	}
	void Start_action ()
	{

		Application.LoadLevel (4);
	}

	// Update is called once per frame
	void Update () {
	
	
	}
}
