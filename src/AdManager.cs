/*
 * Shows AdMob banner and interstitial ads from one AdManager component that survives scene loads.
 * Awake keeps only the first instance, loads an interstitial, creates and loads a top smart
 * banner, subscribes the AdMobEventHandler callbacks to both ads, and then stores itself in the
 * static field. The banner and interstitial are replaced rather than reused: hiding the banner
 * destroys it so that showing it builds a new one, and each interstitial reload destroys the
 * previous one first.
 */
using UnityEngine;


using GoogleMobileAds.Api;
using UnityEngine.Advertisements;



public class AdManager : MonoBehaviour {

	/////admob banner///
	private InterstitialAd interstitial;
	private GoogleMobileAds.Api.BannerView bannerView;
	public string adMobId;
	public string Admobeinter;

	private static AdManager instance = null;
	public static AdManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AdManager();
            }
            return instance;
        }
	}
    void Awake()
    {
		// A second copy, such as one arriving with a later scene, removes its own GameObject
		// before creating any ad objects, so only one set of ads exists.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		LoadInterstial ();

		AdRequest request = new AdRequest.Builder().Build();

        bannerView = new BannerView(adMobId, AdSize.SmartBanner, AdPosition.Top);
        // Load the banner with the request.
        bannerView.LoadAd(request);

		RegisterAdMobEvents();


		// The first surviving component claims the static field, and DontDestroyOnLoad keeps it
		// and its ads across scene changes.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
		else if (instance != this)
			Destroy(gameObject);
	}
	/// <summary>
	/// Destroys any previous interstitial before requesting a new one with the Admobeinter unit id,
	/// so each call leaves one pending interstitial.
	/// </summary>
	void LoadInterstial()
	{
		if (interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(Admobeinter);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd (request);
	}
	void RegisterAdMobEvents()
	{
		if (bannerView != null)
		{
			bannerView.AdLoaded += AdMobEventHandler.HandleAdLoaded;
			bannerView.AdFailedToLoad += AdMobEventHandler.HandleAdFailedToLoad;
			bannerView.AdOpened += AdMobEventHandler.HandleAdOpened;
			bannerView.AdClosing += AdMobEventHandler.HandleAdClosing;
			bannerView.AdClosed += AdMobEventHandler.HandleAdClosed;
			bannerView.AdLeftApplication += AdMobEventHandler.HandleAdLeftApplication;
		}

		interstitial.AdLoaded += AdMobEventHandler.HandleAdLoaded;
		interstitial.AdFailedToLoad += AdMobEventHandler.HandleAdFailedToLoad;
		interstitial.AdOpened += AdMobEventHandler.HandleAdOpened;
		interstitial.AdClosing += AdMobEventHandler.HandleAdClosing;
		interstitial.AdClosed += AdMobEventHandler.HandleAdClosed;
		interstitial.AdLeftApplication += AdMobEventHandler.HandleAdLeftApplication;
	}
	public void ShowAdMobBanner()
	{
		if (bannerView == null)
		{
			bannerView = new BannerView(adMobId, AdSize.SmartBanner, AdPosition.Top);
			bannerView.LoadAd(new AdRequest.Builder().Build());
		}
		bannerView.Show();
	
	}

	/// <summary>
	/// Destroys the banner instead of only hiding it, so the next ShowAdMobBanner creates and loads
	/// a fresh one.
	/// </summary>
	public void HideAdMobBanner()
	{
		bannerView.Hide();
		bannerView.Destroy();
		bannerView = null;
		
	}
	public void ShowAdMobInterstitial()
	{
		RegisterAdMobEvents();
		// When no interstitial is ready, nothing is shown on this call; a new load starts instead,
		// so a later call can show it.
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			LoadInterstial();
		}
		
	}	
	void onModuleLoaded(string placement)
	{

		print ("Ad successfully loaded");
	}

	/// <summary>
	/// Requests the next interstitial as soon as the current one closes.
	/// </summary>
	void onModuleClosed(string placement)
	{

		LoadInterstial();
	}

	void onModuleFailed(string placement, string error, bool cached)
	{
		if (cached) {
			print ("Ad failed to cache");
		
		} else {
			print ("Ad failed to load");
		}
	}

	void onModuleCached(string placement)
	{
		print ("Ad successfully cached");
	}

	void onMediaFinished(bool viewCompleted)
	{
	}
}
