// Stand-in for the Heyzap ads SDK: no network. Started with a publisher id it has one ad of each
// kind: the first Fetch makes it ready, Show uses it up, and no later Fetch brings another until the
// next Start. Started with an empty id it never fills. No rewarded ad is ever fetched.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options) { HZInterstitialAd.stock = HZVideoAd.stock = !string.IsNullOrEmpty (publisherId); }
	}

	public static class HZInterstitialAd
	{
		internal static bool stock;
		static bool ready;
		public static void Fetch () { ready |= stock; stock = false; }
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
		internal static bool stock;
		static bool ready;
		public static void Fetch () { ready |= stock; stock = false; }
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
