// Stand-in for the Google Mobile Ads SDK's missing classes: no ad can be fetched here, so a loaded
// interstitial is ready at once, and showing it prints that it shows and uses it up.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("[ad] AdMob interstitial loaded for " + adUnitId);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("[ad] AdMob interstitial shown");
		}
	}
}
