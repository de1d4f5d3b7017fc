/*
 * Moves the cart down to y -2.26 over 2.5 s; when it arrives, Start_action stops the cart sound,
 * plays a door sound and loads scene 6 after 2 s.
 */
using UnityEngine;
using System.Collections;

public class shop_scene : MonoBehaviour {
	
	void Start () {
        iTween.MoveTo(GameObject.Find("cart"), iTween.Hash("y", -2.26f, "time", 2.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));
    }

    IEnumerator Start_action() {
        yield return new WaitForSeconds(0.000001f);

        //remove cart sound
        GameObject.Find("cart_sound").GetComponent<AudioSource>().Stop();

        GameObject.Find("door_sound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2f);
        Application.LoadLevel(6);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
