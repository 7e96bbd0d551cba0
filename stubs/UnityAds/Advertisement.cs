// Stand-in for Unity Ads: no network. Initialized with a game id it has one video ready; Show uses
// it up until the next Initialize. An empty id never fills.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;
		public static void Initialize (string gameId) { ready = !string.IsNullOrEmpty (gameId); }
		public static bool IsReady () { return ready; }

		public static void Show ()
		{
			if (ready)
				Debug.Log ("Unity Ads video shown");
			ready = false;
		}
	}
}
