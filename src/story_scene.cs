/*
 * Plays an animated intro. The character walks in, then Start_action swaps its sprite through a
 * sequence of named frames while the cake pops up and shrinks away, with matching sounds. Finally
 * the character walks off and scene 3 loads. Start scales the cake to 0 so it stays hidden until
 * the first ScaleTo.
 */
using UnityEngine;
using System.Collections;

public class story_scene: MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        GameObject.Find("cake").transform.localScale = new Vector2(0, 0);
        iTween.MoveTo(GameObject.Find("character"), iTween.Hash("x", -0.5662863f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));
    }

    IEnumerator Start_action() {
        yield return new WaitForSeconds(0.75f);

        // SetSprite takes a sprite id, so the frame name is first turned into an id with
        // GetSpriteIdByName on the same sprite.
        GameObject.Find("character").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("character").GetComponent<tk2dSprite>().GetSpriteIdByName("2_thinking"));

        //scale up cake
        GameObject.Find("cake_sound").GetComponent<AudioSource>().Play();
        // easeOutBack slightly overshoots size 1 before settling; easeInBack on the way down dips
        // the other way before shrinking to 0.
        iTween.ScaleTo(GameObject.Find("cake"), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

        yield return new WaitForSeconds(1.25f);
        GameObject.Find("character").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("character").GetComponent<tk2dSprite>().GetSpriteIdByName("3_exited"));

        yield return new WaitForSeconds(0.75f);
        GameObject.Find("character").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("character").GetComponent<tk2dSprite>().GetSpriteIdByName("4_simple-again-before-blink"));

        //scale down cake
        GameObject.Find("cake_sound").GetComponent<AudioSource>().Play();
        iTween.ScaleTo(GameObject.Find("cake"), iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));

        // The waits add up from the arrival: 0.75 + 1.25 + 0.75 + 1 + 1.5 = 5.25 s before the
        // character starts to leave.
        yield return new WaitForSeconds(1f);
        GameObject.Find("Mmmm").GetComponent<AudioSource>().Play();
        GameObject.Find("character").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("character").GetComponent<tk2dSprite>().GetSpriteIdByName("5_eye-blink"));

        yield return new WaitForSeconds(1.5f);
        GameObject.Find("character_sound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("character"), iTween.Hash("x", 7.15f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        // Matches the 0.5 s exit tween, so scene 3 loads as the character reaches x 7.15.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(3);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
