/*
 * Runs a shopping task. The cart slides in, a text banner drops in and leaves again, and then
 * every object tagged items gets Drag and ButtonEffect so it can be moved. Each item method
 * reveals its matching in-cart sprite and increments the Items counter. Update polls that counter
 * and, at nine, sends the cart off and plays the celebration. When the cart tween ends, an
 * interstitial ad is shown and scene 7 loads. Start must hide the in-cart sprites first, because
 * the item methods only reveal them by setting alpha to 1.
 */
using UnityEngine;
using System.Collections;

public class items_scene: MonoBehaviour {
	
    /// <summary>
    /// Filled in Start_action after the banner has left; it is used only to attach the drag
    /// components.
    /// </summary>
    GameObject[] items;
    /// <summary>
    /// Sprites tagged items_in_cart, hidden in Start with alpha 0 and revealed one by one by the
    /// item methods.
    /// </summary>
    GameObject[] items_in_cart;
    /// <summary>
    /// Counts item method calls; Update acts when it reaches 9, which matches the nine item methods
    /// below.
    /// </summary>
    int Items;

    // Use this for initialization
    void Start() {
        Items = 0;
        items_in_cart = GameObject.FindGameObjectsWithTag("items_in_cart");
        foreach (GameObject item in items_in_cart) {
            item.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }

        GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        // When the 2.5 s linear move ends, iTween calls Start_action on this object through
        // oncompletetarget.
        iTween.MoveTo(GameObject.Find("cart"), iTween.Hash("y", -1.993052f, "time", 2.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Start_action", "oncompletetarget", gameObject));
    }

    IEnumerator Start_action() {
        // The near-zero wait moves the rest of the sequence to a later frame.
        yield return new WaitForSeconds(0.000001f);

        //remove cart sound
        GameObject.Find("cart_sound").GetComponent<AudioSource>().Stop();

        yield return new WaitForSeconds(0.25f);

        GameObject.Find("text_coming_sound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 1.86f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        //sound
        GameObject.Find("text").AddComponent<PlayButtonTween>();
        GameObject.Find("text_sound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2f);

        // After the banner has shown for 2 s, its tween is stopped and its scale reset to 1 before
        // it moves up and out.
        iTween.Stop(GameObject.Find("text"));
        GameObject.Find("text").transform.localScale = new Vector2(1, 1);
        GameObject.Find("text_coming_sound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("text"), iTween.Hash("y", 3.67f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        // Items are gathered and made draggable only here, after the banner has gone, so nothing
        // can be put in the cart earlier.
        items = GameObject.FindGameObjectsWithTag("items");

        //add drag to items
        foreach (GameObject item in items) {
            item.AddComponent<Drag>();
            item.AddComponent<ButtonEffect>();
        }
    }

    public void eggs_tray() {
        // Every item method increments the same counter, so calling one method twice also counts
        // twice toward 9.
        Items++;
        GameObject.Find("eggs_tray_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void baking_powder() {
        Items++;
        GameObject.Find("baking_powder_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void cherry() {
        Items++;
        GameObject.Find("cherry_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void sugar() {
        Items++;
        GameObject.Find("sugar_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void toppings() {
        Items++;
        GameObject.Find("toppings_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void flour() {
        Items++;
        GameObject.Find("flour_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void butter() {
        Items++;
        GameObject.Find("butter_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void milk() {
        Items++;
        GameObject.Find("milk_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    public void chocolate() {
        Items++;
        GameObject.Find("chocolate_in_cart").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    void Celebrations() {
        GameObject.Find("well_done_sound").GetComponent<AudioSource>().Play();
        GameObject.Find("task_particles").GetComponent<ParticleSystem>().Play();
    }

    void cart_action() {
        GameObject.Find("cart_sound").GetComponent<AudioSource>().Stop();
        next();
    }

    void next() {
        AdManager.Instance.ShowAdMobInterstitial();
        Application.LoadLevel(7);
    }

	// Update is called once per frame
	void Update () {
        //if pass the task
        if (Items == 9) {
            // Reset first so this branch runs once and not on every later frame while the cart is
            // moving.
            Items = 0;

            //cart sound
            GameObject.Find("cart_sound").GetComponent<AudioSource>().Play();
            // Moves the cart down to y -4.46; cart_action runs when the move ends and leads to
            // scene 7.
            iTween.MoveTo(GameObject.Find("cart"), iTween.Hash("y", -4.46f, "time", 2.5f, "easetype", iTween.EaseType.linear, "oncomplete", "cart_action", "oncompletetarget", gameObject));

            Celebrations();
        }
	}
}
