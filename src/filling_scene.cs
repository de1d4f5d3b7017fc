/*
 * Drives the muffin-filling step as a timed chain of iTween animations and coroutines. Start hides
 * the muffins, the spoonful of mixture and two indication sprites, then slides tray, bowl and
 * spoon in, and the spoon's arrival calls Start_action, which makes the spoon draggable and raises
 * GameManager's bowl flag. Each call to bowl dips the spoon and ends by raising the tray flag, and
 * each call to tray fills the next cup and, before the twelfth, raises the bowl flag again, so the
 * two calls are meant to alternate. The Bowl and Tray counters pick the scale or cup used on each
 * pass, and the twelfth fill ends the scene.
 */
using UnityEngine;
using System.Collections;

public class filling_scene : MonoBehaviour {

	/// <summary>
	/// Number of dips so far; bowl_action reads it to choose how far the mixing layer shrinks, and
	/// counts above 12 leave the layer unchanged.
	/// </summary>
	int Bowl;
	/// <summary>
	/// Number of fills so far; it picks both the cup the spoon moves to and the muffin that grows,
	/// and the value 12 ends the scene.
	/// </summary>
	int Tray;
	GameObject[] muffins;
	void Start () {

		// Both flags are cleared here; in this class bowl is raised again only by Start_action and
		// tray_action, and tray only by bowl_action, and neither is lowered anywhere after this.
		GameManager.Instance.bowl = GameManager.Instance.tray = false;
		Bowl = Tray = 0;


		// Every object tagged muffins starts at zero scale, so tray_action can reveal each muffin
		// by scaling it back to 1.
		muffins = GameObject.FindGameObjectsWithTag("muffins");
		foreach (GameObject a in muffins){
			a.transform.localScale = new Vector2(0,0);
		}
		// The spoonful stays hidden until bowl_action shows it after a dip.
		GameObject.Find("mixture_on_spoon").transform.localScale = new Vector2(0,0);

		// Alpha 0 makes both indication sprites invisible while keeping their white tint.
		GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);


		iTween.MoveTo(GameObject.Find ("tray"), iTween.Hash ("x", 1.368058f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find ("bowl"), iTween.Hash ("path",iTweenPath.GetPath ("bowl_path"),"time",1f,"easetype",iTween.EaseType.easeOutSine));
		// The spoon waits one second for tray and bowl to land, then enters with an easeOutBack
		// overshoot; its arrival calls Start_action on this object.
		iTween.MoveTo(GameObject.Find ("spoon"), iTween.Hash ("x",3.09f,"delay",1f,"time",1f,"easetype",iTween.EaseType.easeOutBack,
		                                                          "oncomplete","Start_action","oncompletetarget",gameObject));
		
	}
	/// <summary>
	/// Runs once, when the spoon's entry tween ends: adds the button effect and drag components
	/// only after the spoon has arrived, then opens the first dip.
	/// </summary>
	void Start_action ()
	{
		GameObject.Find("spoon").AddComponent<ButtonEffect>();
		GameObject.Find("spoon").AddComponent<Drag>();

		GameManager.Instance.bowl = true;


	}

	/// <summary>
	/// Counts one dip and moves the spoon over the bowl in half a second; bowl_action runs as that
	/// tween's oncomplete, so it already sees the new count.
	/// </summary>
	public void bowl ()
	{
		Bowl ++;
		iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",-1.009677f,"y",-0.07f,"time",0.5f,"easetype",iTween.EaseType.linear,
		                                                     "oncomplete","bowl_action","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Dips the spoon over about 2.25 seconds: it puts spoon and mixture in draw order, lowers the
	/// spoon, levels it, shrinks the mixing layer, shows the spoonful, lifts the spoon back up,
	/// makes it draggable again and finally raises the tray flag.
	/// </summary>
	IEnumerator bowl_action ()
	{
		yield return new WaitForSeconds (0.25f);
		// Sorting order 4 over 3 keeps the mixture drawn in front of the spoon.
		GameObject.Find ("spoon").GetComponent<Renderer> ().sortingOrder = 3;
		GameObject.Find ("mixture_on_spoon").GetComponent<Renderer> ().sortingOrder = 4;

		iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("y",-0.7679773f,"time",0.5f,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds (0.75f);
		iTween.RotateTo (GameObject.Find("spoon"),iTween.Hash ("z",0f,"y",-0.07f,"time",0.5f,"easetype",iTween.EaseType.linear));

		// Each dip sets the mixing layer to a fixed size rather than a relative step, for example
		// 0.975 on the first dip, 0.8 on the sixth and 0.5 on the twelfth, so the layer narrows as
		// the muffins are filled.
		if (Bowl == 1){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.975f,"y",0.975f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 2){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.95f,"y",0.95f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 3){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.9f,"y",0.9f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 4){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.875f,"y",0.875f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 5){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.85f,"y",0.85f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 6){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.8f,"y",0.8f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 7){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.75,"y",0.75f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 8){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.7f,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 9){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.65f,"y",0.65f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 10){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.6f,"y",0.6f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 11){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.55f,"y",0.55f,"time",0.5f,"easetype",iTween.EaseType.linear));}
		if (Bowl == 12){
			iTween.ScaleTo (GameObject.Find("mixing_layer"),iTween.Hash ("x",0.5f,"y",0.5f,"time",0.5f,"easetype",iTween.EaseType.linear));}

		yield return new WaitForSeconds (0.25f);
		// The spoonful appears a quarter second after the shrink starts, while the spoon is still
		// down in the bowl.
		GameObject.Find("mixture_on_spoon").transform.localScale = new Vector2(1,1);


		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("y",-0.07f,"time",0.5f,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		GameObject.Find("spoon").AddComponent<ButtonEffect>();
		GameObject.Find("spoon").AddComponent<Drag>();

		// Opens the tray step only after the spoon is back up and draggable.
		GameManager.Instance.tray = true;
	}

	/// <summary>
	/// Counts one fill and sends the spoon to the matching cup, and tray_action runs when it
	/// arrives; a call past the twelfth matches no branch, so the spoon stays put and no
	/// tray_action follows.
	/// </summary>
	public void tray ()
	{
		Tray ++;
		// Cups 1 to 4 form the bottom row at y -1.360534, with x growing from left to right.
		if (Tray == 1){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",0.9278902f,"y",-1.360534f,"time",0.5f,"easetype",iTween.EaseType.linear,
		                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 2){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.422297f,"y",-1.360534f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 3){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.965849f,"y",-1.360534f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 4){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",2.469508f,"y",-1.360534f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}

		// Cups 5 to 8 form the middle row at y -1.065.
		if (Tray == 5){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.04f,"y",-1.065f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 6){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.49f,"y",-1.065f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 7){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.96f,"y",-1.065f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 8){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",2.41f,"y",-1.065f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}

		// Cups 9 to 12 form the top row at y -0.8484264; for example Tray 10 sends the spoon to x
		// 1.478164 in that row.
		if (Tray == 9){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.060466f,"y",-0.8484264f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 10){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.478164f,"y",-0.8484264f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 11){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",1.909482f,"y",-0.8484264f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}
		if (Tray == 12){
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",2.32988f,"y",-0.8484264f,"time",0.5f,"easetype",iTween.EaseType.linear,
			                                                     "oncomplete","tray_action","oncompletetarget",gameObject));}






	}

	/// <summary>
	/// Tips the spoon over the cup, empties the spoonful with particles over one second while the
	/// matching muffin grows to full size, then either returns the spoon for another dip or, after
	/// the twelfth fill, ends the scene.
	/// </summary>
	IEnumerator tray_action ()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("spoon").GetComponent<Renderer> ().sortingOrder = 3;
		GameObject.Find ("mixture_on_spoon").GetComponent<Renderer> ().sortingOrder = 4;

		// Tilting the spoon to 22 degrees on z is the pouring motion.
		iTween.RotateTo (GameObject.Find("spoon"),iTween.Hash ("z",22f,"y",-0.07f,"time",0.5f,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);
		GameObject.Find("mixture_particles").GetComponent<ParticleSystem>().Play();
		// The spoonful shrinks to zero over the same second the muffin below grows, so the mixture
		// seems to pass from spoon to cup.
		iTween.ScaleTo (GameObject.Find("mixture_on_spoon"),iTween.Hash ("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.linear));

		// Tray still matches the cup the spoon was sent to, so fill N grows muffinN; the fifth
		// fill, sent to x 1.04, y -1.065, reveals muffin5.
		if (Tray == 1){
			iTween.ScaleTo (GameObject.Find("muffin1"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 2){
			iTween.ScaleTo (GameObject.Find("muffin2"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 3){
			iTween.ScaleTo (GameObject.Find("muffin3"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 4){
			iTween.ScaleTo (GameObject.Find("muffin4"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 5){
			iTween.ScaleTo (GameObject.Find("muffin5"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 6){
			iTween.ScaleTo (GameObject.Find("muffin6"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 7){
			iTween.ScaleTo (GameObject.Find("muffin7"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 8){
			iTween.ScaleTo (GameObject.Find("muffin8"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 9){
			iTween.ScaleTo (GameObject.Find("muffin9"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 10){
			iTween.ScaleTo (GameObject.Find("muffin10"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 11){
			iTween.ScaleTo (GameObject.Find("muffin11"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}
		if (Tray == 12){
			iTween.ScaleTo (GameObject.Find("muffin12"),iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));}

		yield return new WaitForSeconds (1f);
		GameObject.Find("mixture_particles").GetComponent<ParticleSystem>().Stop();

		// Before the twelfth fill the spoon is levelled and sent back to x 3.09, where it first
		// came to rest, then made draggable again and the bowl flag is raised for the next dip.
		if (Tray != 12){
			yield return new WaitForSeconds (0.5f);
			iTween.RotateTo (GameObject.Find("spoon"),iTween.Hash ("z",0f,"y",-0.07f,"time",1f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",3.09f,"y",-0.02f,"time",1f,"easetype",iTween.EaseType.linear));


			yield return new WaitForSeconds (1f);
			GameObject.Find("spoon").AddComponent<ButtonEffect>();
			GameObject.Find("spoon").AddComponent<Drag>();
			GameManager.Instance.bowl = true;
		}

		else {
			// After the twelfth fill: celebrate, lift the spoon, slide it off to x 5.9, send the
			// tray away along tray_path, and about 3 seconds after this branch begins show an
			// interstitial and load scene 10.
			yield return new WaitForSeconds (0.5f);
			Celebrations ();
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("y",-0.07f,"time",0.5f,"easetype",iTween.EaseType.linear));

			yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find("spoon"),iTween.Hash ("x",5.9f,"time",1f,"easetype",iTween.EaseType.linear));

			yield return new WaitForSeconds (1f);
			iTween.MoveTo(GameObject.Find ("tray"),iTween.Hash ("path",iTweenPath.GetPath ("tray_path"),"time",1f,"easetype",iTween.EaseType.easeInSine));
			yield return new WaitForSeconds (1f);
			AdManager.Instance.ShowAdMobInterstitial();
			Application.LoadLevel(10);
		}

	}

	/// <summary>
	/// Plays the great object's sound and the task_particles effect together.
	/// </summary>
	void Celebrations ()
	{
		GameObject.Find ("great").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task_particles").GetComponent<ParticleSystem> ().Play ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
