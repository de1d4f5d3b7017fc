/*
 * Drives the oven task as a small state machine on handle, advanced by each handle_button press.
 * The first press opens the door, after which the tray can be dragged in and tray() re-enables the
 * handle. The second press closes the door and arms the power button; power runs the timer for 9.5
 * s and then re-enables the handle. The third press opens the door again, celebrates and loads
 * scene 11 after 2.5 s. The indication sprites use alpha 0 and 1 to point at the next step.
 */
using UnityEngine;

public class microwave_scene : MonoBehaviour {

    /// <summary>
    /// Counts handle presses; both handle_button and handle_button_action branch on it, so 1 opens
    /// the door, 2 closes it and 3 is the final open.
    /// </summary>
    int handle;

	// Use this for initialization
	void Start () {
        handle = 0;

        GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        GameObject.Find("tray_in_oven").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("timer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("text_on_timer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // Both buttons start disabled; Start_action enables only the handle, once the tray has
        // finished its path.
        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("power_button").GetComponent<tk2dButton>().enabled = false;

        iTween.MoveTo(GameObject.Find("tray"), iTween.Hash("path", iTweenPath.GetPath("tray_path"), "time", 1.0f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "Start_action", "oncompletetarget", gameObject));
    }

    void Start_action() {
        GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = true;
    }

    void handle_button() {
        handle++;
        // Disabled on every press so a second tap cannot advance handle while the door moves;
        // tray() or power_button_action enable it again.
        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = false;

        if (handle == 1) {
            GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("door_open_sound").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("door"), iTween.Hash("x", -4.75259f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "handle_button_action", "oncompletetarget", gameObject));
        }

        if (handle == 2) {
            GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("door_close_sound").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("door"), iTween.Hash("x", -0.6591018f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "handle_button_action", "oncompletetarget", gameObject));
        }

        if (handle == 3) {
            GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("smoke_particles").GetComponent<ParticleSystem>().Play();
            GameObject.Find("door_open_sound").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("door"), iTween.Hash("x", -4.75259f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "handle_button_action", "oncompletetarget", gameObject));
        }
    }

    void handle_button_action() {
        // Runs when the door tween ends, while handle still holds the step set by the press that
        // started that tween.
        if (handle == 1) {
            // The tray gets Drag only after the door is open, so it cannot be moved in earlier.
            GameObject.Find("tray").AddComponent<ArrowEffect>();
            GameObject.Find("tray").AddComponent<Drag>();
        }

        if (handle == 2) {
            GameObject.Find("power_button").GetComponent<tk2dButton>().enabled = true;
            // The power button's collider is given a fixed centre and size at the moment the
            // button becomes usable.
            GameObject.Find("power_button").GetComponent<BoxCollider>().center = new Vector2(-0.005885363f, -0.05591118f);
            GameObject.Find("power_button").GetComponent<BoxCollider>().size = new Vector2(0.8234381f, 0.7940111f);
            GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }

        if (handle == 3) {
            Celebrations();
            // next is delayed 2.5 s so the celebration sound and particles play before the ad and
            // the scene load.
            Invoke("next", 2.5f);
        }
    }

    /// <summary>
    /// Public entry point for the tray step: shows the tray in the oven, points at the handle with
    /// indication3 and re-enables the handle for the close step.
    /// </summary>
    public void tray() {
        GameObject.Find("tray_sound").GetComponent<AudioSource>().Play();
        GameObject.Find("tray_in_oven").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = true;
    }

    void power_button() {
        GameObject.Find("power_button").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("indication4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // Background music drops to 0.1 while the microwave sound plays; power_button_action sets
        // it to 0.25 after 9.5 s.
        GameObject.Find("background_music").GetComponent<AudioSource>().volume = 0.1f;
        GameObject.Find("microwave_sound").GetComponent<AudioSource>().Play();
        GameObject.Find("timer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("timer").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("text_on_timer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        // After 9.5 s of timer, the handle is enabled again for the final open.
        Invoke("power_button_action", 9.5f);
    }

    void power_button_action() {
        GameObject.Find("background_music").GetComponent<AudioSource>().volume = 0.25f;
        GameObject.Find("microwave_sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("timer").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find("handle_button").GetComponent<tk2dButton>().enabled = true;
    }

    void next() {
        AdManager.Instance.ShowAdMobInterstitial();
        Application.LoadLevel(11);
    }

    void Celebrations() {
        GameObject.Find("great").GetComponent<AudioSource>().Play();
        GameObject.Find("task_particles").GetComponent<ParticleSystem>().Play();
    }

	// Update is called once per frame
	void Update () {

	}
}
