// Stand-in for the Heyzap ads SDK: no network. Started with a publisher id it has one ad of each
// kind: the first Fetch makes it ready, Show uses it up, and no later Fetch brings another until the
// next Start. Started with an empty id it never fills. No rewarded ad is ever fetched.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options) { HZInterstitialAd.ad.stock = HZVideoAd.ad.stock = !string.IsNullOrEmpty (publisherId); }
	}

	/// <summary>One kind of ad: the stock that Start gives, readied by Fetch and used up by Show.</summary>
	class AdKind
	{
		readonly string name;
		internal bool stock, ready;

		internal AdKind (string name) { this.name = name; }
		internal void Fetch () { ready |= stock; stock = false; }

		internal void Show ()
		{
			if (ready)
				Debug.Log ("Heyzap " + name + " shown");
			ready = false;
		}
	}

	public static class HZInterstitialAd
	{
		internal static readonly AdKind ad = new AdKind ("interstitial");
		public static void Fetch () { ad.Fetch (); }
		public static bool IsAvailable () { return ad.ready; }
		public static void Show () { ad.Show (); }
	}

	public static class HZVideoAd
	{
		internal static readonly AdKind ad = new AdKind ("video");
		public static void Fetch () { ad.Fetch (); }
		public static bool IsAvailable () { return ad.ready; }
		public static void Show () { ad.Show (); }
	}

	public static class HZIncentivizedAd
	{
		public static bool IsAvailable () { return false; }
	}
}
