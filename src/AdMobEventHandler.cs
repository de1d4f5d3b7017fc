/*
 * Static handlers that print one line for each AdMob ad event, and the message for a failed load;
 * because they are static, they can be attached to an ad's events without an instance of this
 * behaviour.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobEventHandler : MonoBehaviour {

	public static void HandleAdLoaded (object sender, EventArgs args) {
		print ("AdMob ad loaded");
	}

	public static void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
		print ("AdMob ad failed to load: " + args.Message);
	}

	public static void HandleAdOpened (object sender, EventArgs args) {
		print ("AdMob ad opened");
	}

	public static void HandleAdClosing (object sender, EventArgs args) {
		print ("AdMob ad closing");
	}

	public static void HandleAdClosed (object sender, EventArgs args) {
		print ("AdMob ad closed");
	}

	public static void HandleAdLeftApplication (object sender, EventArgs args) {
		print ("AdMob ad left the application");
	}
}
