// Stand-in for the Google Mobile Ads Unity plug-in's Api types that src/GoogleAdsScript.cs calls
// (AdPosition stands in src/GoogleMobileAds/Common). There is no ad network here: every load
// fails with a message that says so, and no ad is ever loaded or shown.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView {
#pragma warning disable 67 // raised by a real network only
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
#pragma warning restore 67
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd(AdRequest request) {
			if (AdFailedToLoad != null)
				AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "no ad network here" });
		}
	}

	public class InterstitialAd {
		public bool IsLoaded() {
			return false;
		}

		public void Show() {
		}
	}
}
