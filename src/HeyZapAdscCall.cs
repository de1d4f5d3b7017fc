/*
 * Starts several ad networks and offers one public method per network to show its ads. Awake
 * starts Heyzap, fetches an incentivized ad, caches a Chartboost interstitial at the default
 * location and initializes Unity Ads with unityAdID, while Start sets the AppLovin key. Start and
 * every later frame enable the AdManager component on the same GameObject.
 */
using UnityEngine;
using Heyzap;
using ChartboostSDK;
using UnityEngine.Advertisements;




public class HeyZapAdscCall : MonoBehaviour {
	public string unityAdID;



	private static HeyZapAdscCall instance = null;
	public static HeyZapAdscCall Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new HeyZapAdscCall();
			}
			return instance;
		}
	}
		

	void Awake()
	{
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);

		HZIncentivizedAd.Fetch();


		Chartboost.cacheInterstitial(CBLocation.Default);
		Advertisement.Initialize(unityAdID,false);


}
	// Use this for initialization
	void Start () {
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");

		this.gameObject.GetComponent<AdManager> ().enabled=true;

	}
	
	// Update is called once per frame
	void Update () {
		


		this.gameObject.GetComponent<AdManager> ().enabled=true;
	}
	public void ShowHeyzapInterstitialAd()
	{
		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		} else {
			HZInterstitialAd.Show ();
		}

	}
	public void ShowAdmobeRewardedVideo()
{
	}
	public void ShowAdmobeBannerAd()
	{	

		HZBannerAd.show("top");

	}
	public void ShowChartboostAd()
	{
		// Shows an ad only when Chartboost already holds a cached interstitial for the default
		// location; otherwise the call does nothing.
		if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	public void ShowVungleAd()
{

	}
	public void ShowUnityAd()
	{
		Advertisement.Show();
	}
	public void ShowApplovinAd()
	{
		AppLovin.ShowInterstitial();
	}
	public void ShowMediationTest()
	{
		HeyzapAds.ShowMediationTestSuite();
	}
}
