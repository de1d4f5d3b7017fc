/*
 * Drives the game scene by scene through scripted drag, tap and wait moves, then checks what the
 * game printed, in what order, and the state of named objects. Play starts the player on one
 * shared writer, loads the job's level and runs two frames, and Then feeds further moves to the
 * same player, returning everything printed so far. InOrder, When, At and Sprite read that output
 * and the live objects. The tests share the static Player, Engine and Application, so the assembly
 * runs them one at a time.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of ../shared/JOBS.md, played through the start as a player does, then the rules they rest on.
public class GameTests {

	/// <summary>
	/// Each drag is followed by a wait long enough for that ingredient's step to finish, and the
	/// drags keep the order MixTheIngredients expects; AnIngredientOutOfTurnDoesNothing shows that
	/// a drag out of this order is ignored.
	/// </summary>
	const string Ingredients = "drag flour bowl\nwait 7\ndrag sugar bowl\nwait 7\ndrag baking_powder bowl\nwait 9\ndrag salt bowl\nwait 7\n"
		+ "drag milk bowl\nwait 7\ndrag syrup bowl\nwait 8\ndrag egg1 bowl\nwait 2\ndrag egg2 bowl\nwait 4\ndrag butter_plate bowl\nwait 6\ndrag beater bowl\nwait 12";
	/// <summary>
	/// Each pair of taps opens a topping group and picks one item from it; syrups are left out, so
	/// NextStaysHiddenUntilAllFiveChoices can show that four choices do not reveal the next button.
	/// </summary>
	const string FourToppings = "tap fruites_button\ntap fruit2_button\nwait 1\ntap sparkles_button\ntap sparkle3_button\nwait 1\n"
		+ "tap waffers_button\ntap waffer1_button\nwait 1\ntap ribbons_button\ntap ribbon4_button\nwait 1";
	/// <summary>
	/// Adds the syrup choice, the fifth one that Decorate needs before the next button shows.
	/// </summary>
	const string FiveToppings = FourToppings + "\ntap syrups_button\ntap syrup2_button\nwait 1";
	/// <summary>
	/// Nine items; ItemsInTheCart drags all of them, and EightItemsAreNotEnough drags the first
	/// eight, which leaves out chocolate.
	/// </summary>
	static readonly string[] Items = { "eggs_tray", "baking_powder", "cherry", "sugar", "toppings", "flour", "butter", "milk", "chocolate" };

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with an empty writer, while
	/// all Play and Then calls within one test append to it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	// Level 0 first, for the game's ad object, then straight to the job's level, once its script has started.
	string Play (int level, string moves) {
		Player.Start(output);
		if (level > 0) {
			Application.LoadLevel(level);
			Engine.Run(2f / Engine.FramesPerSecond);
		}
		// Returns the whole output, including anything printed by earlier Play calls in the same
		// test.
		return Then(moves);
	}

	string Then (string moves) {
		Player.Play(new StringReader(moves));
		return output.ToString();
	}

	/// <summary>
	/// Reads the number in front of the first space on the first line containing text; invariant
	/// culture makes a decimal point parse on any machine. Text that never appeared fails the test
	/// instead of returning a value.
	/// </summary>
	double When (string text) {
		foreach (string line in output.ToString().Split('\n')) {
			if (line.Contains(text)) return double.Parse(line.Substring(0, line.IndexOf(' ')), CultureInfo.InvariantCulture);
		}
		throw new Xunit.Sdk.XunitException("never printed: " + text);
	}

	static Transform At (string name) { return Engine.Lookup(name).transform; }

	static tk2dSprite Sprite (string name) { return Engine.Lookup(name).GetComponent<tk2dSprite>(); }

	/// <summary>
	/// Each search resumes at the index where the previous line was found, so the lines must occur
	/// in the given order; for text "a b a" and lines "b", "a", b is found at 2 and a at 4.
	/// </summary>
	static void InOrder (string text, params string[] lines) {
		int at = 0;
		foreach (string line in lines) {
			at = text.IndexOf(line, at, StringComparison.Ordinal);
			Assert.True(at >= 0, "missing, or out of order: " + line);
		}
	}

	[Fact]
	public void MainMenu () {
		// The three second wait lets the menu buttons arrive;
		// ATapBeforeTheMenuButtonsArriveDoesNothing shows that an earlier tap is ignored.
		string text = Play(0, "wait 3\ntap play_button");
		InOrder(text, "ad AdMob banner shown", "sound title_coming_sound", "sound buttons_coming_sound", "level 1 loading_scene");
	}

	[Fact]
	public void RateUs () {
		string text = Play(0, "wait 3\ntap rate_us_button\nwait 1");
		InOrder(text, "ad Unity ad shown", "url https://play.google.com/store/apps/details?id=com.example.cupcakegame");
		// Rating opens the store page without leaving the menu.
		Assert.DoesNotContain("level 1", text);
	}

	[Fact]
	public void Loading () {
		Play(1, "wait 2.5");
		// After 2.5 s the bar is half full, to one decimal place.
		Assert.Equal(0.5f, At("loading_bar_inside").localScale.x, 1);
		string text = Then("wait 3.5");
		InOrder(text, "ad AdMob interstitial shown", "level 2 story_scene");
		// Level 2 is reported five seconds after level 1, so the loading scene lasts about 5 s in
		// all.
		Assert.Equal(5, When("level 2") - When("level 1"), 1);
	}

	[Fact]
	public void Story () {
		string text = Play(2, "wait 7");
		InOrder(text, "sprite character 2_thinking", "sound cake_sound", "sprite character 3_exited", "sprite character 4_simple-again-before-blink",
			"sound Mmmm", "sprite character 5_eye-blink", "sound character_sound", "level 3 car_scene");
	}

	[Fact]
	public void Car () {
		Play(3, "wait 3");
		Assert.InRange(At("car").position.x, 3.2f, 3.44f);
		// The tyre's z angle must lie below zero and above -720.
		Assert.InRange(At("tyre1").eulerAngles.z, -719, -1);
		Then("wait 4");
		Assert.Equal(6, When("level 4 market_scene") - When("level 3"), 1);
	}

	[Fact]
	public void Market () {
		string text = Play(4, "wait 4");
		Assert.Contains("sound car_door_sound", text);
		Assert.Null(Engine.Lookup("character"));
		Assert.Contains("level 5 shop_scene", Then("wait 1"));
	}

	[Fact]
	public void Shop () {
		InOrder(Play(5, "wait 5"), "sound door_sound", "level 6 items_scene");
	}

	[Fact]
	public void ItemsInTheCart () {
		// The join yields "drag eggs_tray cart" through "drag chocolate cart", one drag per line.
		Play(6, "wait 6\ndrag " + string.Join(" cart\ndrag ", Items) + " cart");
		// An alpha of 1 means the item's cart sprite has been shown.
		foreach (string item in Items) Assert.Equal(1, Sprite(item + "_in_cart").color.a);
		InOrder(Then("wait 3"), "sound well_done_sound", "ad AdMob interstitial shown", "level 7 selection_scene");
	}

	[Fact]
	public void ChooseACupcake () {
		InOrder(Play(7, "tap cupcake4_button"), "ad Unity ad shown", "level 8 ingredients_scene");
		// Loading the topping level straight away checks that the cupcake chosen on the selection
		// level carries over to it.
		Application.LoadLevel(11);
		Assert.Contains("sprite cupcake _0003_4", Then("wait 0.1"));
	}

	[Fact]
	public void MixTheIngredients () {
		string text = Play(8, Ingredients);
		InOrder(text, "particles flour_particles", "sound powder_sound", "sound great", "particles sugar_particles", "particles baking_powder_particles",
			"particles salt_particles", "particles milk_particles", "sound liquid_sound", "particles syrup_particles", "sprite egg1 Untitled-4_0020_egg-crack",
			"sound egg_cracking_sound", "sprite egg2 Untitled-4_0020_egg-crack", "sound item_drop_sound", "sound mixing_sound",
			"ad AdMob interstitial shown", "level 9 filling_scene");
	}

	[Fact]
	public void Filling () {
		Play(9, "wait 3");
		// Each muffin is filled by one scoop from the bowl to the tray; after each, that muffin is
		// full size and the next is still at scale 0.
		for (int muffin = 1; muffin <= 12; muffin++) {
			Then("drag spoon bowl\nwait 3\ndrag spoon tray\nwait 4");
			Assert.Equal(1, At("muffin" + muffin).localScale.x);
			if (muffin < 12) Assert.Equal(0, At("muffin" + (muffin + 1)).localScale.x);
		}
		InOrder(Then("wait 6"), "sound great", "particles task_particles", "ad AdMob interstitial shown", "level 10 microwave_scene");
	}

	[Fact]
	public void MicrowaveBakes () {
		Play(10, "wait 2\ntap handle_button\nwait 2\ndrag tray oven");
		Assert.Equal(1, Sprite("tray_in_oven").color.a);
		string text = Then("tap handle_button\nwait 2\ntap power_button\nwait 10\ntap handle_button\nwait 4");
		InOrder(text, "sound door_open_sound", "sound tray_sound", "sound door_close_sound", "sound microwave_sound", "animation timer plays",
			"particles smoke_particles", "sound great", "ad AdMob interstitial shown", "level 11 topping_scene");
	}

	[Fact]
	public void Decorate () {
		string text = Play(11, FiveToppings);
		InOrder(text, "sprite fruits berry2", "sprite sparkles 3_sparkels", "sprite waffers blue", "sprite ribbons ribbon5", "sprite syrups 3_white");
		Assert.Equal(1, Sprite("next_button").color.a);
		InOrder(Then("tap next_button"), "ad AdMob interstitial shown", "level 12 final_scene");
	}

	[Fact]
	public void EatAndGoOn () {
		Play(11, FiveToppings + "\ntap next_button\nwait 1");
		GameObject cupcake = Engine.Lookup("cupcake");
		Assert.Equal("berry2", Sprite("fruits").spriteName);
		for (int bite = 1; bite <= 3; bite++) {
			// Each bite shrinks the cupcake by a quarter: 0.75, 0.5, then 0.25.
			Then("tap cupcake\nwait 0.5");
			Assert.Equal(1 - bite / 4f, At("cupcake").localScale.x, 3);
		}
		Then("tap cupcake\nwait 0.5");
		// A fourth bite destroys the cupcake, and the kept reference then tests false.
		Assert.False(cupcake);
		Assert.Contains("level 1 loading_scene", Then("tap replay_button"));

		// The second run appends to the same output, so the check below searches both runs.
		Play(11, FiveToppings + "\ntap next_button\nwait 1\ntap home_button\nwait 0.1");
		Assert.Contains("level 0 main_menu", output.ToString());
		Assert.Null(Engine.Lookup("cupcake"));
	}

	[Fact]
	public void Ads () {
		Play(0, "wait 0.1");
		HeyZapAdscCall ads = HeyZapAdscCall.Instance;
		ads.ShowUnityAd();
		ads.ShowHeyzapInterstitialAd();
		ads.ShowChartboostAd();
		ads.ShowApplovinAd();
		ads.ShowMediationTest();
		AdManager.Instance.ShowAdMobInterstitial();
		InOrder(output.ToString(), "ad AdMob banner shown", "AdMob ad loaded", "ad Unity ad shown", "ad Heyzap interstitial shown", "ad Chartboost interstitial shown",
			"ad AppLovin interstitial shown", "ad Heyzap mediation test suite shown", "ad AdMob interstitial shown", "AdMob ad opened", "AdMob ad closed");

		// With the banner hidden an interstitial still loads, a hidden banner shows again,
		// and level 0 loaded again requests no ads of its own.
		int before = output.ToString().Length;
		AdManager.Instance.HideAdMobBanner();
		AdManager.Instance.ShowAdMobInterstitial();
		AdManager.Instance.ShowAdMobBanner();
		Application.LoadLevel(0);
		// Keeps only what was printed after the mark, so the earlier lines cannot satisfy the
		// checks.
		string again = Then("wait 0.1").Substring(before);
		InOrder(again, "ad AdMob banner destroyed", "ad AdMob interstitial destroyed", "ad AdMob banner shown", "level 0 main_menu", "ad AdMob banner shown");
		Assert.DoesNotContain("AdMob ad loaded", again);
	}

	[Fact]
	public void PowerUps () {
		string folder = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(folder, "examples", "powerups.cs"))) folder = Path.GetDirectoryName(folder);
		System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("dotnet", "run examples/powerups.cs") {
			WorkingDirectory = folder, RedirectStandardOutput = true
		};
		using System.Diagnostics.Process example = System.Diagnostics.Process.Start(start);
		// Reading all of standard output before waiting keeps the child from blocking on a full
		// pipe.
		string text = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		InOrder(text, "angle after 1 s: (0, 0, 99)", "angle 1 s after SetReverse(true): (0, 0, 0)", "start size at scale (1, 1, 1): 1.732",
			"start size at scale (2, 2, 2): 3.464", "sound pick_up_sound", "PowerUpManager holds 1: power_up", "the power-up is gone");
	}

	// The rules that the jobs rest on, and their error paths.

	[Fact]
	public void ATapBeforeTheMenuButtonsArriveDoesNothing () {
		// Two taps on play and one on rate us, all within the first 1.1 s, print nothing.
		Assert.DoesNotContain("level 1", Play(0, "tap play_button\nwait 1\ntap play_button\ntap rate_us_button\nwait 0.1"));
		Assert.DoesNotContain("url", output.ToString());
	}

	[Fact]
	public void EightItemsAreNotEnough () {
		// Milk is dragged a second time, and a repeated item does not stand in for the missing
		// chocolate.
		Play(6, "wait 6\ndrag " + string.Join(" cart\ndrag ", Items, 0, 8) + " cart\ndrag milk cart\nwait 5");
		Assert.Equal(0, Sprite("chocolate_in_cart").color.a);
		Assert.DoesNotContain("well_done_sound", output.ToString());
		Assert.DoesNotContain("level 7", output.ToString());
	}

	[Fact]
	public void AnIngredientOutOfTurnDoesNothing () {
		Play(8, "drag sugar bowl\ndrag egg1 bowl\nwait 3\ndrag flour bowl\nwait 10");
		Assert.DoesNotContain("sugar_particles", output.ToString());
		// At this point egg1 carries no Drag component.
		Assert.Null(Engine.Lookup("egg1").GetComponent<Drag>());
		// Splitting on the line and subtracting one counts its occurrences, so flour must be added
		// exactly once.
		Assert.Equal(1, output.ToString().Split("particles flour_particles").Length - 1);
	}

	[Fact]
	public void TheSpoonOnTheTrayBeforeAScoopOrReleasedOverNothingFliesBack () {
		Play(9, "wait 3\ndrag spoon tray\nwait 1");
		// Dropped on the tray before any scoop, the spoon returns to x 3.09, to two decimals.
		Assert.Equal(3.09f, At("spoon").position.x, 2);
		// A drag with no target releases the spoon over nothing; it flies back and stays
		// draggable.
		Then("drag spoon\nwait 1");
		Assert.Equal(3.09f, At("spoon").position.x, 2);
		Assert.NotNull(Engine.Lookup("spoon").GetComponent<Drag>());
		Assert.DoesNotContain("mixture_particles", output.ToString());
		Assert.Contains("particles mixture_particles", Then("drag spoon bowl\nwait 3\ndrag spoon tray\nwait 2"));
	}

	[Fact]
	public void PowerDoesNothingBeforeTheDoorIsShut () {
		// Power is tapped once with the door shut and once while it is open after the handle tap,
		// and neither starts the microwave.
		Play(10, "wait 2\ntap power_button\ntap handle_button\nwait 2\ntap power_button\nwait 1");
		Assert.DoesNotContain("microwave_sound", output.ToString());
		Assert.DoesNotContain("animation timer", output.ToString());
	}

	[Fact]
	public void NextStaysHiddenUntilAllFiveChoices () {
		Play(11, FourToppings + "\ntap next_button\nwait 1");
		Assert.Equal(0, Sprite("next_button").color.a);
		Assert.DoesNotContain("level 12", output.ToString());
	}

	[Fact]
	public void AnInterstitialShowsOnlyWhenLoadedElseOneIsLoaded () {
		Play(0, "wait 0.1");
		for (int i = 0; i < 3; i++) {
			AdManager.Instance.ShowAdMobInterstitial();
			Engine.Run(0.1f);
		}
		// Three requests 0.1 s apart lead to exactly two interstitials being shown.
		Assert.Equal(2, output.ToString().Split("ad AdMob interstitial shown").Length - 1);
	}
}
