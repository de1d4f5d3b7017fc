/*
 * Builds the main menu: shows a banner ad, animates the title and both buttons into place, and
 * plays entry sounds timed to those tweens. The play and rate-us buttons stay disabled until the
 * play button's path tween ends and Start_action enables them. Play loads scene 1; rate us shows
 * an ad through HeyZapAdscCall and opens the store page.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour {
	
	void Start () {
        AdManager.Instance.ShowAdMobBanner();

        //remove the cupcake
        if (GameObject.Find("cupcake")) {
            Destroy(GameObject.Find("cupcake"));
        }

        // Disabled so that neither button can be pressed while it is still moving in.
        GameObject.Find("play_button").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("rate_us_button").GetComponent<tk2dButton>().enabled = false;

        iTween.MoveTo(GameObject.Find("title"), iTween.Hash("y", 1.18f, "delay", 0.25f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("rate_us_button"), iTween.Hash("path", iTweenPath.GetPath("rate_us_button_path"), "delay", 1.25f, "time", 1.0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("play_button"), iTween.Hash("path", iTweenPath.GetPath("play_button_path"), "delay", 1.25f, "time", 1.0f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));

        StartCoroutine("sounds");
    }

    IEnumerator sounds() {
        // The title sound plays at 0.25 s, as the title tween starts; the buttons sound plays at
        // 0.25 + 1.25 = 1.5 s, which is 0.25 s after the buttons start moving.
        yield return new WaitForSeconds(0.25f);
        GameObject.Find("title_coming_sound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1.25f);
        GameObject.Find("buttons_coming_sound").GetComponent<AudioSource>().Play();
    }

    void Start_action() {
        GameObject.Find("play_button").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("rate_us_button").GetComponent<tk2dButton>().enabled = true;
    }

    void play_button() {
        Application.LoadLevel(1);
    }

    void rate_us_button() {
        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cupcakegame");
    }
	
	// Update is called once per frame
	void Update () {

	}
}
