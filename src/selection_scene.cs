/*
 * Records the chosen cupcake in GameManager.Instance.cupcake and moves on. Start resets the value
 * to 0. Each of the six button methods stores its number from 1 to 6, shows an ad through
 * HeyZapAdscCall and loads scene 8.
 */
using UnityEngine;

public class selection_scene : MonoBehaviour {
	
	void Start () {
        // Reset on every entry so a choice from an earlier visit does not carry over.
        GameManager.Instance.cupcake = 0;
	}

    void cupcake1_button() {
        // The stored number is the only thing that tells the later scenes which cupcake was
        // picked.
        GameManager.Instance.cupcake = 1;

        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.LoadLevel(8);
    }

    void cupcake2_button() {
        GameManager.Instance.cupcake = 2;

        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.LoadLevel(8);
    }

    void cupcake3_button() {
        GameManager.Instance.cupcake = 3;

        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.LoadLevel(8);
    }

    void cupcake4_button() {
        GameManager.Instance.cupcake = 4;

        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.LoadLevel(8);
    }

    void cupcake5_button() {
        GameManager.Instance.cupcake = 5;

        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.LoadLevel(8);
    }

    void cupcake6_button() {
        GameManager.Instance.cupcake = 6;

        HeyZapAdscCall.Instance.ShowUnityAd();
        Application.LoadLevel(8);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
