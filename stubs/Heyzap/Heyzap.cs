// Stand-in for the Heyzap ads SDK: no network. Started with an empty publisher id it never fills;
// otherwise Fetch makes one ad ready and Show uses it up. No rewarded ad is ever fetched.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start (string publisherId, int options) { started = !string.IsNullOrEmpty (publisherId); }
	}

	public static class HZInterstitialAd
	{
		static bool ready;
		public static void Fetch () { ready = HeyzapAds.started; }
		public static bool IsAvailable () { return ready; }

		public static void Show ()
		{
			if (ready)
				Debug.Log ("Heyzap interstitial shown");
			ready = false;
		}
	}

	public static class HZVideoAd
	{
		static bool ready;
		public static void Fetch () { ready = HeyzapAds.started; }
		public static bool IsAvailable () { return ready; }

		public static void Show ()
		{
			if (ready)
				Debug.Log ("Heyzap video shown");
			ready = false;
		}
	}

	public static class HZIncentivizedAd
	{
		public static bool IsAvailable () { return false; }
	}
}
