/*
 * Declares the contracts between game code and ad clients, plus two public enums. A banner client
 * is created with a unit id, size and position, then loaded with a request, shown, hidden and
 * destroyed. An interstitial client is created and loaded the same way, and IsLoaded lets a caller
 * check readiness before ShowInterstitial. IAdListener lists one callback per ad lifecycle event.
 */
namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;
	
	internal interface IGoogleMobileAdsBannerClient {
		void CreateBannerView(string adUnitId,
		                      GoogleMobileAds.Api.AdSize adSize,
		                      GoogleMobileAds.Api.AdPosition position);
		void LoadAd(GoogleMobileAds.Api.AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}
	
	internal interface IGoogleMobileAdsInterstitialClient {
		void CreateInterstitialAd(string adUnitId);
		
		void LoadAd(GoogleMobileAds.Api.AdRequest request);
		
		bool IsLoaded();
		
		void ShowInterstitial();
		
		void DestroyInterstitial();
	}
	
	internal interface IAdListener {
		void FireAdLoaded();
		void FireAdFailedToLoad(string message);
		void FireAdOpened();
		void FireAdClosing();
		void FireAdClosed();
		void FireAdLeftApplication();
	}
}  // namespace GoogleMobileAds.Common

namespace GoogleMobileAds.Api {
    public enum Gender 
{
		Unknown,
		Male,
		Female,
}

    /// <summary>
    /// Value type of the position argument of CreateBannerView.
    /// </summary>
    public enum AdPosition { Top, Bottom }
    
}  // namespace GoogleMobileAds.Api
