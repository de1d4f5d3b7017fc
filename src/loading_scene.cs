/*
 * Sets the loading bar's x scale to 0 and grows it to 1 over 5 s; when the tween ends,
 * Start_action shows an interstitial ad and loads scene 2.
 */
using UnityEngine;

public class loading_scene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        //remove the cupcake
        if (GameObject.Find("cupcake")) {
            Destroy(GameObject.Find("cupcake"));
        }

        // With islocal set, x scale 0 is an empty bar and 1 is a full one.
        GameObject.Find("loading_bar_inside").transform.localScale = new Vector2(0, 1);
        iTween.ScaleTo(GameObject.Find("loading_bar_inside"), iTween.Hash("x", 1.0f, "islocal", true, "time", 5.0f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));
	}

    void Start_action() {
        AdManager.Instance.ShowAdMobInterstitial();
        Application.LoadLevel(2);
    }
	
	// Update is called once per frame
	void Update () {

	}
}
