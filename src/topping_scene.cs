/*
 * Runs the cupcake topping scene: it shows the chosen cupcake base, then lets the player pick one
 * option from each of five topping bars before moving on. Each bar follows the same pattern. An
 * opener method freezes the bar items and shows a dialogue panel of choices. A pick method stores
 * its choice in the shared count field and starts a coroutine. That coroutine reveals and sets the
 * topping sprite, plays the celebration effects, re-enables the bar and raises one of the five
 * flags. Update watches those flags and reveals the next button once all five are set.
 */
using UnityEngine;
using System.Collections;

public class topping_scene : MonoBehaviour {

	/// <summary>
	/// Filled by the tag search in Start only to hide every topping sprite at the beginning.
	/// </summary>
	private GameObject[] items_on_cupcake;
	/// <summary>
	/// Re-found by each opener method and then reused by the matching coroutine, so a coroutine
	/// must run after its opener has filled this array.
	/// </summary>
	private GameObject[] items_in_bar;

	public GameObject dialogue;
	public GameObject fruit_buttons;
	public GameObject sparkle_buttons;
	public GameObject waffer_buttons;
	public GameObject ribbon_buttons;
	public GameObject syrup_buttons;
	
	/// <summary>
	/// One flag per topping bar, set true by its coroutine, in order fruit, sparkle, waffer,
	/// ribbon, syrup; Update waits for all five.
	/// </summary>
	private bool btn1,btn2,btn3,btn4,btn5;

	/// <summary>
	/// Choice index passed from a pick method to its coroutine; 0 means no pending choice.
	/// </summary>
	private int count;
	
	/// <summary>
	/// Sets up the scene. The base sprite comes from GameManager's cupcake value: values 1 to 6
	/// each map to one sprite, and any other value keeps the sprite the object already has.
	/// </summary>
	void Start () 
	{
		if(GameManager.Instance.cupcake == 1){
			GameObject.Find("cupcake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cupcake").GetComponent<tk2dSprite>().GetSpriteIdByName("_0000_1"));
		}

		if(GameManager.Instance.cupcake == 2){
			GameObject.Find("cupcake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cupcake").GetComponent<tk2dSprite>().GetSpriteIdByName("_0001_2"));
		}

		if(GameManager.Instance.cupcake == 3){
			GameObject.Find("cupcake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cupcake").GetComponent<tk2dSprite>().GetSpriteIdByName("_0002_3"));
		}

		if(GameManager.Instance.cupcake == 4){
			GameObject.Find("cupcake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cupcake").GetComponent<tk2dSprite>().GetSpriteIdByName("_0003_4"));
		}

		if(GameManager.Instance.cupcake == 5){
			GameObject.Find("cupcake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cupcake").GetComponent<tk2dSprite>().GetSpriteIdByName("_0004_5"));
		}

		if(GameManager.Instance.cupcake == 6){
			GameObject.Find("cupcake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("cupcake").GetComponent<tk2dSprite>().GetSpriteIdByName("_0005_6"));
		}


		// Setting alpha to 0 makes every tagged topping invisible without deactivating it, so
		// GameObject.Find can still reach it by name later.
		items_on_cupcake  = GameObject.FindGameObjectsWithTag ("items_on_cupcake");
		foreach( GameObject items_on_cupcakes in items_on_cupcake )
		{
			items_on_cupcakes.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}

		// Every choice panel starts hidden; each one appears only after its opener is called.
		dialogue.SetActive(false);
		fruit_buttons.SetActive(false);
		sparkle_buttons.SetActive (false);
		waffer_buttons.SetActive (false);
		ribbon_buttons.SetActive (false);
		syrup_buttons.SetActive (false);
		btn1=btn2=btn3=btn4=btn5=false;

		count=0;

		// The cupcake's collider is switched off, so it takes no clicks in this scene.
		GameObject.Find("cupcake").GetComponent<BoxCollider2D>().enabled=false;

		// The next button is made transparent and its tk2dButton is disabled, so it can neither be
		// seen nor pressed until Update enables it.
		GameObject.Find("next_button").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("next_button").GetComponent<tk2dButton>().enabled=false;


	}
	
	/// <summary>
	/// Opens the fruit panel. Nothing in this class calls it, so it is invoked from outside by
	/// name.
	/// </summary>
	void fruites_button(){
		
		items_in_bar  = GameObject.FindGameObjectsWithTag ("items_in_bar");
		foreach( GameObject items_in_bars in items_in_bar )
		{
			// Stops any iTween animation on each bar item and resets its scale to 1. Otherwise an
			// item could stay stuck at a mid-animation size while the panel is open.
			iTween.Stop(items_in_bars);
			items_in_bars.transform.localScale=new Vector2(1f,1f);
			// Disabling the bar buttons stops another panel from opening on top of this one.
			items_in_bars.GetComponent<tk2dButton>().enabled = false;
		}

		dialogue.SetActive(true);
		fruit_buttons.SetActive (true);
	}
	/// <summary>
	/// Each pick method only records its index and starts the coroutine by its string name, so the
	/// name must match the coroutine exactly.
	/// </summary>
	void fruit1_button(){
		count = 1;
		StartCoroutine ("fruit_buttons_action");
	}

	void fruit2_button(){
		count = 2;
		StartCoroutine ("fruit_buttons_action");
	}

	void fruit3_button(){
		count = 3;
		StartCoroutine ("fruit_buttons_action");
	}

	void fruit4_button(){
		count = 4;
		StartCoroutine ("fruit_buttons_action");
	}

	void fruit5_button(){
		count = 5;
		StartCoroutine ("fruit_buttons_action");
	}

	void fruit6_button(){
		count = 6;
		StartCoroutine ("fruit_buttons_action");
	}
	
	/// <summary>
	/// After a 0.1 second wait, reads count. A second pick within that window overwrites count, and
	/// both running coroutines then apply the later value.
	/// </summary>
	IEnumerator fruit_buttons_action(){
		yield return new WaitForSeconds(0.1f);
		
		// Alpha 1 reveals the fruit sprite that Start hid. Count n selects berry n, so pick 3
		// shows "berry3".
		GameObject.Find("fruits").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		if(count == 1){GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("fruits").GetComponent<tk2dSprite>().GetSpriteIdByName("berry1"));}
		if(count == 2){GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("fruits").GetComponent<tk2dSprite>().GetSpriteIdByName("berry2"));}
		if(count == 3){GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("fruits").GetComponent<tk2dSprite>().GetSpriteIdByName("berry3"));}
		if(count == 4){GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("fruits").GetComponent<tk2dSprite>().GetSpriteIdByName("berry4"));}
		if(count == 5){GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("fruits").GetComponent<tk2dSprite>().GetSpriteIdByName("berry5"));}
		if(count == 6){GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("fruits").GetComponent<tk2dSprite>().GetSpriteIdByName("berry6"));}
		
		// Clearing count means a later coroutine started without a new pick changes no sprite.
		count=0;
		celebrations ();
		fruit_buttons.SetActive (false);
		dialogue.SetActive(false);

		// Reuses the array filled by fruites_button. Each item gets a new ArrowEffect component
		// and its button back.
		foreach( GameObject items_in_bars in items_in_bar )
		{
			items_in_bars.AddComponent<ArrowEffect>();
			items_in_bars.GetComponent<tk2dButton>().enabled = true;
		}

		// Marks the fruit bar as done for the check in Update.
		btn1 = true;

	}

	/// <summary>
	/// Same freeze-and-open sequence as the fruit opener, but it shows the sparkle panel.
	/// </summary>
	void sparkles_button(){
		items_in_bar  = GameObject.FindGameObjectsWithTag ("items_in_bar");
		foreach( GameObject items_in_bars in items_in_bar )
		{
			iTween.Stop(items_in_bars);
			items_in_bars.transform.localScale=new Vector2(1f,1f);
			items_in_bars.GetComponent<tk2dButton>().enabled = false;
		}
		
		dialogue.SetActive(true);
		sparkle_buttons.SetActive(true);
	}
	void sparkle1_button(){
		count = 1;
		StartCoroutine ("sparkle_buttons_action");
	}
	
	void sparkle2_button(){
		count = 2;
		StartCoroutine ("sparkle_buttons_action");
	}
	
	void sparkle3_button(){
		count = 3;
		StartCoroutine ("sparkle_buttons_action");
	}
	
	void sparkle4_button(){
		count = 4;
		StartCoroutine ("sparkle_buttons_action");
	}
	
	void sparkle5_button(){
		count = 5;
		StartCoroutine ("sparkle_buttons_action");
	}
	
	void sparkle6_button(){
		count = 6;
		StartCoroutine ("sparkle_buttons_action");
	}
	
	/// <summary>
	/// Unlike the other bars, each sparkle choice also moves the sprite to its own local position
	/// before swapping the image.
	/// </summary>
	IEnumerator sparkle_buttons_action(){
		yield return new WaitForSeconds(0.1f);
		
		GameObject.Find("sparkles").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		// For example, count 2 places the sprite at (-0.0175, 1.049) and shows "2_sparkels".
		if(count == 1){
			GameObject.Find("sparkles").transform.localPosition=new Vector2(-0.04758143f,1.57019f);
			GameObject.Find("sparkles").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("sparkles").GetComponent<tk2dSprite>().GetSpriteIdByName("1_sparkels"));
		}
		
		if(count == 2){
			GameObject.Find("sparkles").transform.localPosition=new Vector2(-0.01750921f,1.04894f);
			GameObject.Find("sparkles").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("sparkles").GetComponent<tk2dSprite>().GetSpriteIdByName("2_sparkels"));
		}
		
		if(count == 3){
			GameObject.Find("sparkles").transform.localPosition=new Vector2(-0.09106492f,1.427225f);
			GameObject.Find("sparkles").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("sparkles").GetComponent<tk2dSprite>().GetSpriteIdByName("3_sparkels"));
		}
		
		if(count == 4){
			GameObject.Find("sparkles").transform.localPosition=new Vector2(-0.01750945f,1.111988f);
			GameObject.Find("sparkles").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("sparkles").GetComponent<tk2dSprite>().GetSpriteIdByName("4_sparkels"));
		}
		
		if(count == 5){
			GameObject.Find("sparkles").transform.localPosition=new Vector2(0.1506173f,1.059448f);
			GameObject.Find("sparkles").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("sparkles").GetComponent<tk2dSprite>().GetSpriteIdByName("5_sparkels"));
		}
		count=0;
		celebrations ();
		sparkle_buttons.SetActive (false);
		dialogue.SetActive(false);
		foreach( GameObject items_in_bars in items_in_bar )
		{
			items_in_bars.AddComponent<ArrowEffect>();
			items_in_bars.GetComponent<tk2dButton>().enabled = true;
		}
		// Marks the sparkle bar as done.
		btn2 = true;
	}

	/// <summary>
	/// Opens the waffer panel after freezing and disabling the bar items, like the other openers.
	/// </summary>
	void waffers_button(){
		items_in_bar  = GameObject.FindGameObjectsWithTag ("items_in_bar");
		foreach( GameObject items_in_bars in items_in_bar )
		{
			iTween.Stop(items_in_bars);
			items_in_bars.transform.localScale=new Vector2(1f,1f);
			items_in_bars.GetComponent<tk2dButton>().enabled = false;
		}
		
		dialogue.SetActive(true);
		waffer_buttons.SetActive(true);
	}
	void waffer1_button(){
		count = 1;
		StartCoroutine ("waffer_buttons_action");
	}
	
	void waffer2_button(){
		count = 2;
		StartCoroutine ("waffer_buttons_action");
	}
	
	void waffer3_button(){
		count = 3;
		StartCoroutine ("waffer_buttons_action");
	}
	
	void waffer4_button(){
		count = 4;
		StartCoroutine ("waffer_buttons_action");
	}
	
	void waffer5_button(){
		count = 5;
		StartCoroutine ("waffer_buttons_action");
	}
	
	void waffer6_button(){
		count = 6;
		StartCoroutine ("waffer_buttons_action");
	}
	
	/// <summary>
	/// Maps count 1 to 5 onto named colour sprites, for example 2 to "chocolate" and 5 to "yellow".
	/// </summary>
	IEnumerator waffer_buttons_action(){
		yield return new WaitForSeconds(0.1f);
		
		GameObject.Find("waffers").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		if(count == 1){
			GameObject.Find("waffers").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waffers").GetComponent<tk2dSprite>().GetSpriteIdByName("blue"));
		}
		
		if(count == 2){
			GameObject.Find("waffers").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waffers").GetComponent<tk2dSprite>().GetSpriteIdByName("chocolate"));
		}
		
		if(count == 3){
			GameObject.Find("waffers").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waffers").GetComponent<tk2dSprite>().GetSpriteIdByName("Pink"));
		}
		
		if(count == 4){
			GameObject.Find("waffers").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waffers").GetComponent<tk2dSprite>().GetSpriteIdByName("red"));
		}
		
		if(count == 5){
			GameObject.Find("waffers").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waffers").GetComponent<tk2dSprite>().GetSpriteIdByName("yellow"));
		}

		count=0;
		celebrations ();
		waffer_buttons.SetActive (false);
		dialogue.SetActive(false);
		foreach( GameObject items_in_bars in items_in_bar )
		{
			items_in_bars.AddComponent<ArrowEffect>();
			items_in_bars.GetComponent<tk2dButton>().enabled = true;
		}
		// Marks the waffer bar as done.
		btn3 = true;
	}

	/// <summary>
	/// Opens the ribbon panel with the same freeze-and-disable steps.
	/// </summary>
	void ribbons_button(){
		items_in_bar  = GameObject.FindGameObjectsWithTag ("items_in_bar");
		foreach( GameObject items_in_bars in items_in_bar )
		{
			iTween.Stop(items_in_bars);
			items_in_bars.transform.localScale=new Vector2(1f,1f);
			items_in_bars.GetComponent<tk2dButton>().enabled = false;
		}
		
		dialogue.SetActive(true);
		ribbon_buttons.SetActive(true);
	}
	void ribbon1_button(){
		count = 1;
		StartCoroutine ("ribbon_buttons_action");
	}
	
	void ribbon2_button(){
		count = 2;
		StartCoroutine ("ribbon_buttons_action");
	}
	
	void ribbon3_button(){
		count = 3;
		StartCoroutine ("ribbon_buttons_action");
	}
	
	void ribbon4_button(){
		count = 4;
		StartCoroutine ("ribbon_buttons_action");
	}
	
	void ribbon5_button(){
		count = 5;
		StartCoroutine ("ribbon_buttons_action");
	}
	
	void ribbon6_button(){
		count = 6;
		StartCoroutine ("ribbon_buttons_action");
	}
	
	/// <summary>
	/// The ribbon sprite names do not follow the pick order. Pick 1 shows "ribbon2" and pick 3
	/// shows "ribbon1", so this table alone decides which ribbon each button gives.
	/// </summary>
	IEnumerator ribbon_buttons_action(){
		yield return new WaitForSeconds(0.1f);
		
		GameObject.Find("ribbons").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		if(count == 1){
			GameObject.Find("ribbons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ribbons").GetComponent<tk2dSprite>().GetSpriteIdByName("ribbon2"));
		}
		
		if(count == 2){
			GameObject.Find("ribbons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ribbons").GetComponent<tk2dSprite>().GetSpriteIdByName("ribbon6"));
		}
		
		if(count == 3){
			GameObject.Find("ribbons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ribbons").GetComponent<tk2dSprite>().GetSpriteIdByName("ribbon1"));
		}
		
		if(count == 4){
			GameObject.Find("ribbons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ribbons").GetComponent<tk2dSprite>().GetSpriteIdByName("ribbon5"));
		}
		
		if(count == 5){
			GameObject.Find("ribbons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ribbons").GetComponent<tk2dSprite>().GetSpriteIdByName("ribbon4"));
		}
		
		if(count == 6){
			GameObject.Find("ribbons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("ribbons").GetComponent<tk2dSprite>().GetSpriteIdByName("ribbon3"));
		}
		
		count=0;
		celebrations ();
		ribbon_buttons.SetActive (false);
		dialogue.SetActive(false);
		foreach( GameObject items_in_bars in items_in_bar )
		{
			items_in_bars.AddComponent<ArrowEffect>();
			items_in_bars.GetComponent<tk2dButton>().enabled = true;
		}
		// Marks the ribbon bar as done.
		btn4 = true;
	}

	/// <summary>
	/// Opens the syrup panel, which has three picks instead of six.
	/// </summary>
	void syrups_button(){
		items_in_bar  = GameObject.FindGameObjectsWithTag ("items_in_bar");
		foreach( GameObject items_in_bars in items_in_bar )
		{
			iTween.Stop(items_in_bars);
			items_in_bars.transform.localScale=new Vector2(1f,1f);
			items_in_bars.GetComponent<tk2dButton>().enabled = false;
		}
		
		dialogue.SetActive(true);
		syrup_buttons.SetActive(true);
	}
	void syrup1_button(){
		count = 1;
		StartCoroutine ("syrup_buttons_action");
	}
	
	void syrup2_button(){
		count = 2;
		StartCoroutine ("syrup_buttons_action");
	}
	
	void syrup3_button(){
		count = 3;
		StartCoroutine ("syrup_buttons_action");
	}
	
	/// <summary>
	/// Pick 2 shows "3_white" and pick 3 shows "2_red", so the sprite's number prefix is not the
	/// pick index.
	/// </summary>
	IEnumerator syrup_buttons_action(){
		yield return new WaitForSeconds(0.1f);
		
		GameObject.Find("syrups").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		if(count == 1){
			GameObject.Find("syrups").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("syrups").GetComponent<tk2dSprite>().GetSpriteIdByName("1_chocolate"));
		}
		
		if(count == 2){
			GameObject.Find("syrups").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("syrups").GetComponent<tk2dSprite>().GetSpriteIdByName("3_white"));
		}
		
		if(count == 3){
			GameObject.Find("syrups").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("syrups").GetComponent<tk2dSprite>().GetSpriteIdByName("2_red"));
		}
		
		count=0;
		celebrations ();
		syrup_buttons.SetActive (false);
		dialogue.SetActive(false);
		foreach( GameObject items_in_bars in items_in_bar )
		{
			items_in_bars.AddComponent<ArrowEffect>();
			items_in_bars.GetComponent<tk2dButton>().enabled = true;
		}
		// Marks the syrup bar as done, the last of the five flags.
		btn5 = true;
	}

	/// <summary>
	/// Leaves the scene. DontDestroyOnLoad keeps the cupcake object alive across the load, then an
	/// interstitial ad is requested, and then the scene at build index 12 loads.
	/// </summary>
	void next_button(){
		DontDestroyOnLoad(GameObject.Find("cupcake"));
		AdManager.Instance.ShowAdMobInterstitial();
		Application.LoadLevel(12);
	}

	/// <summary>
	/// Shared feedback for every completed choice. It plays the sound and particle system found by
	/// name, so both objects must exist in the scene.
	/// </summary>
	void celebrations(){
		GameObject.Find("task_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("task_particles").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Polls the five flags every frame. As soon as all are true, it makes the next button visible
	/// and clickable.
	/// </summary>
	void Update () 
	{
		if(btn1 == true && btn2 == true && btn3 == true && btn4 == true && btn5 == true){
			
			GameObject.Find("next_button").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find("next_button").GetComponent<tk2dButton>().enabled=true;
			
			// Clearing the flags makes this block run once. Picking again later sets single flags
			// but does not repeat the reveal until all five are set again.
			btn1=btn2=btn3=btn4=btn5=false;
		}
	}

}
