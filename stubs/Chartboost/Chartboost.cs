// Stand-in for the Chartboost SDK: no network. Its ids come from its settings, so
// cacheInterstitial fills one interstitial and showInterstitial uses it up. Nothing caches a
// rewarded video.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost
	{
		static bool cached;
		public static void cacheInterstitial (CBLocation location) { cached = true; }
		public static bool hasInterstitial (CBLocation location) { return cached; }

		public static void showInterstitial (CBLocation location)
		{
			if (cached)
				Debug.Log ("Chartboost interstitial shown");
			cached = false;
		}

		public static bool hasRewardedVideo (CBLocation location) { return false; }
	}
}
