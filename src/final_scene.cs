/*
 * Shows the closing screen: Start slides the dialogue in and makes the cupcake clickable with an
 * Eating_scene component at a fixed spot, while replay_button and home_button each show a Unity
 * ad, then load scene 1 or scene 0.
 */
using UnityEngine;

public class final_scene : MonoBehaviour {
	
	void Start ()
	{

		iTween.MoveTo(GameObject.Find("dialogue"),iTween.Hash("y",1.93f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));

		GameObject.Find("cupcake").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("cupcake").AddComponent<Eating_scene>();
		GameObject.Find ("cupcake").transform.localPosition = new Vector2 (-0.18f, -0.57f);
	}

	void replay_button()
	{
		HeyZapAdscCall.Instance.ShowUnityAd();
		Application.LoadLevel (1);
	}

	void home_button()
	{
		HeyZapAdscCall.Instance.ShowUnityAd();
		Application.LoadLevel (0);
	}

	void Update () {
	
	}
}
