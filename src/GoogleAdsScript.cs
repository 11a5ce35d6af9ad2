using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Creates one top banner when the scene starts and logs each ad lifecycle event.
/// </summary>
public class GoogleAdsScript : MonoBehaviour {

	 private BannerView bannerView;
	 private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {

		string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		// SmartBanner spans the full screen width, with a height the SDK picks for the device.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the ad is closing.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());

	}

	// Returns an empty ad request.
	private AdRequest createAdRequest() {
		// No targeting or extras are set, so every request uses the defaults.
		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// Shows the interstitial only once it reports loaded; otherwise it only logs and requests
	/// nothing new.
	/// </summary>
	private void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else {
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    /// <summary>
    /// The message carries the SDK's failure reason; no retry follows.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	#endregion

	
	// Update is called once per frame
	void Update () {
	
	}
}
