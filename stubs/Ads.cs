// Stand-ins for the ad SDKs that the game calls: AdMob (GoogleMobileAds.Api), Unity Ads
// (UnityEngine.Advertisements), Heyzap, Chartboost (ChartboostSDK) and AppLovin. Ad services are not
// rebuilt: a requested ad arrives on the next frame, and each ad shown is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { Top }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	// What the banner and the interstitial share: loading and the events.
	public class AdView {
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected bool loaded;

		public void LoadAd (AdRequest request) {
			Engine.Later(() => {
				loaded = true;
				AdLoaded?.Invoke(this, EventArgs.Empty);
			}, 1f / Engine.FramesPerSecond);
		}

		protected void Shown () {
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class InterstitialAd : AdView {
		public InterstitialAd (string adUnitId) { }

		public bool IsLoaded () { return loaded; }

		public void Destroy () { Engine.Say("ad AdMob interstitial destroyed"); }

		// A shown interstitial is not ready again until it is loaded again.
		public void Show () {
			if (!loaded) return;
			loaded = false;
			Engine.Say("ad AdMob interstitial shown");
			Shown();
		}
	}

	// A destroyed banner shows no more.
	public class BannerView : AdView {
		bool destroyed;
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }
		public void Show () { if (!destroyed) Engine.Say("ad AdMob banner shown"); }
		public void Hide () { Engine.Say("ad AdMob banner hidden"); }
		public void Destroy () { destroyed = true; Engine.Say("ad AdMob banner destroyed"); }
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static void Initialize (string gameId, bool testMode) { }
		public static void Show () { Engine.Say("ad Unity ad shown"); }
	}
}

namespace Heyzap {

	public static class HeyzapAds {
		public static void Start (string publisherId, int options) { }
		public static void ShowMediationTestSuite () { Engine.Say("ad Heyzap mediation test suite shown"); }
	}

	public static class HZIncentivizedAd {
		public static void Fetch () { }
	}

	public static class HZInterstitialAd {
		public static bool IsAvailable () { return false; }
		public static void Show () { Engine.Say("ad Heyzap interstitial shown"); }
	}

	public static class HZBannerAd {
		public static void show (string position) { Engine.Say("ad Heyzap banner shown at the " + position); }
	}
}

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		static readonly List<CBLocation> cached = new List<CBLocation>();
		public static void cacheInterstitial (CBLocation location) { cached.Add(location); }
		public static bool hasInterstitial (CBLocation location) { return cached.Contains(location); }
		public static void showInterstitial (CBLocation location) { Engine.Say("ad Chartboost interstitial shown"); }
	}
}

public static class AppLovin {
	public static void SetSdkKey (string sdkKey) { }
	public static void ShowInterstitial () { Engine.Say("ad AppLovin interstitial shown"); }
}
