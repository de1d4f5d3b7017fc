/*
 * Plays the car arrival. Both tyres spin in a loop while the car moves in over 1.5 s. Start_action
 * then stops the tyres and the car sound, plays the door sound, removes the character and loads
 * scene 5, with one second between each step.
 */
using UnityEngine;
using System.Collections;

public class market_scene : MonoBehaviour {
	
	void Start () {
        // Turns -720 degrees every 2 s on a loop, so the tyre keeps spinning until iTween.Stop is
        // called on it.
        iTween.RotateAdd(GameObject.Find("tyre1"), iTween.Hash("z", -720f, "time", 2.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.RotateAdd(GameObject.Find("tyre2"), iTween.Hash("z", -720f, "time", 2.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.MoveTo(GameObject.Find("car"), iTween.Hash("x", -2.837744f, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));
    }

    IEnumerator Start_action() {
        yield return new WaitForSeconds(0.000000001f);

        iTween.Stop(GameObject.Find("tyre1"));
        iTween.Stop(GameObject.Find("tyre2"));
        GameObject.Find("car_sound").GetComponent<AudioSource>().Stop();

        yield return new WaitForSeconds(1f);
        GameObject.Find("car_door_sound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1f);
        Destroy(GameObject.Find("character"));

        yield return new WaitForSeconds(1f);
        Application.LoadLevel(5);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
