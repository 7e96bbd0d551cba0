// Stand-in for the AdMob (Google Mobile Ads) plug-in: no network. An ad made with an empty unit id
// never fills; with an id, LoadAd makes one ad ready and Show uses it up.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class CustomNativeTemplateAd
	{
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request)
		{
			if (adUnitId != "")
				Debug.Log ("AdMob banner shown");
		}

		public void Destroy () { Debug.Log ("AdMob banner gone"); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { loaded = adUnitId != ""; }

		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (loaded)
				Debug.Log ("AdMob interstitial shown");
			loaded = false;
		}
	}
}
