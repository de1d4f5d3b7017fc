// The start: does the engine's part for the game. It builds each level of Unity's build order, runs
// the frames, and passes on the player's moves, read one a line: tap NAME, drag NAME [TARGET],
// wait SECONDS, show NAME.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Player {

	/// <summary>
	/// Indexed by level number: Build adds levels[level] to the camera and says its name, so
	/// Engine.Start's level 0 is main_menu and LoadLevel(12) gives final_scene; an index past 12
	/// throws.
	/// </summary>
	static readonly Type[] levels = {
		typeof(main_menu), typeof(loading_scene), typeof(story_scene), typeof(car_scene), typeof(market_scene),
		typeof(shop_scene), typeof(items_scene), typeof(selection_scene), typeof(ingredients_scene),
		typeof(filling_scene), typeof(microwave_scene), typeof(topping_scene), typeof(final_scene)
	};

	/// <summary>
	/// Level 6 gets two objects for each name here, one tagged items and one with _in_cart added
	/// and tagged items_in_cart, eighteen in all.
	/// </summary>
	static readonly string[] items = { "eggs_tray", "baking_powder", "cherry", "sugar", "toppings", "flour", "butter", "milk", "chocolate" };

	public static void Main () {
		// Start comes first because it sets the output and builds level 0, which the moves need.
		Start(Console.Out);
		Play(Console.In);
	}

	public static void Start (TextWriter output) {
		Engine.Start(output, Build);
	}

	public static void Play (TextReader moves) {
		for (string line = moves.ReadLine(); line != null; line = moves.ReadLine()) {
			// Runs of spaces count as one and a blank line gives no words, so a blank line is
			// skipped rather than reported.
			string[] move = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (move.Length > 0) Move(move);
		}
	}

	static void Move (string[] move) {
		float seconds;
		// The number is read in the invariant culture, so 0.5 works in any locale; wait 0.5 runs
		// 15 frames, and a wait whose number can't be read falls through to unknown move.
		if (move[0] == "wait" && move.Length == 2 && float.TryParse(move[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Engine.Run(seconds);
		} else if (move[0] == "show" && move.Length == 2) {
			Show(move[1]);
		} else if (move[0] == "tap" && move.Length == 2) {
			GameObject g = Find(move[1]);
			if (g) Engine.Tap(g);
		} else if (move[0] == "drag" && (move.Length == 2 || move.Length == 3)) {
			GameObject g = Find(move[1]), target = move.Length == 3 ? Find(move[2]) : null;
			// A target that can't be touched cancels the drag, since Find has already said why;
			// with no target the engine lets go over nothing.
			if (g && (move.Length == 2 || target)) Engine.Drag(g, target);
		} else {
			Engine.Say("unknown move: " + string.Join(" ", move));
		}
	}

	// As GameObject.Find does, so that an object of a closed dialog can't be touched.
	static GameObject Find (string name) {
		GameObject g = GameObject.Find(name);
		// GameObject.Find makes a placeholder for a name that no object has, so null here means
		// the object exists but is inactive.
		if (!g) Engine.Say(name + " can't be touched now");
		return g;
	}

	static void Show (string name) {
		// Unlike Find, Lookup reports inactive objects and never makes a placeholder, so show
		// can't add objects to the level.
		GameObject g = Engine.Lookup(name);
		if (!g) {
			Engine.Say("there is no " + name);
			return;
		}
		tk2dSprite sprite = g.GetComponent<tk2dSprite>();
		Engine.Say(name + (g.activeInHierarchy ? " active" : " inactive") + ", position " + g.transform.position
			+ ", rotation " + g.transform.eulerAngles + ", scale " + g.transform.localScale
			+ (sprite ? ", colour " + sprite.color + ", sprite " + sprite.spriteName : ""));
	}

	// Each level holds its Main Camera with the level's script, and what the script needs from a scene
	// and can't make itself; everything else that the scripts find is a blank placeholder.
	static void Build (int level) {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		switch (level) {
		case 0:
			GameObject ads = new GameObject("ads");
			ads.AddComponent<AdManager>();
			ads.AddComponent<HeyZapAdscCall>();
			Button(camera, "play_button");
			Button(camera, "rate_us_button");
			break;
		case 6:
			foreach (string item in items) {
				Add(item, "items");
				Add(item + "_in_cart", "items_in_cart");
			}
			break;
		case 7:
			for (int i = 1; i <= 6; i++) Button(camera, "cupcake" + i + "_button");
			break;
		case 8:
			GameObject flour = Add("flour");
			flour.AddComponent<Drag>();
			flour.AddComponent<ButtonEffect>();
			break;
		case 9:
			for (int i = 1; i <= 12; i++) Add("muffin" + i, "muffins");
			break;
		case 10:
			Button(camera, "handle_button");
			Button(camera, "power_button");
			break;
		case 11:
			GameObject cupcake = Add("cupcake");
			foreach (string topping in new[] { "fruits", "sparkles", "waffers", "ribbons", "syrups" }) {
				// The toppings are children of the cupcake, so they move and scale with it.
				Add(topping, "items_on_cupcake").transform.parent = cupcake.transform;
			}
			foreach (string bar in new[] { "fruites_button", "sparkles_button", "waffers_button", "ribbons_button", "syrups_button" }) {
				// Button leaves the object Untagged, so the tag is set afterwards.
				Button(camera, bar).tag = "items_in_bar";
			}
			Button(camera, "next_button");
			break;
		case 12:
			Button(camera, "replay_button");
			Button(camera, "home_button");
			break;
		}
		// Added after the level's objects because AddComponent runs Awake at once, so the script's
		// Awake finds them already there.
		Component script = camera.AddComponent(levels[level]);
		if (script is topping_scene toppings) {
			// These fields are set after the script's Awake has run but before its Start, which
			// waits for the next frame.
			toppings.dialogue = Add("dialogue");
			toppings.fruit_buttons = Buttons(camera, "fruit", 6);
			toppings.sparkle_buttons = Buttons(camera, "sparkle", 6);
			toppings.waffer_buttons = Buttons(camera, "waffer", 6);
			toppings.ribbon_buttons = Buttons(camera, "ribbon", 6);
			toppings.syrup_buttons = Buttons(camera, "syrup", 3);
		}
		Engine.Say("level " + level + " " + levels[level].Name);
	}

	static GameObject Add (string name, string tag = "Untagged") {
		GameObject g = Engine.Placeholder(name);
		g.tag = tag;
		return g;
	}

	// The scripts' handlers are named after their buttons.
	static GameObject Button (GameObject camera, string name) {
		GameObject g = Add(name);
		tk2dButton button = g.AddComponent<tk2dButton>();
		button.targetObject = camera;
		button.messageName = name;
		return g;
	}

	static GameObject Buttons (GameObject camera, string kind, int count) {
		GameObject group = Add(kind + "_buttons");
		// Buttons(camera, "syrup", 3), for instance, makes syrup_buttons holding syrup1_button,
		// syrup2_button and syrup3_button.
		for (int i = 1; i <= count; i++) Button(camera, kind + i + "_button").transform.parent = group.transform;
		return group;
	}
}
