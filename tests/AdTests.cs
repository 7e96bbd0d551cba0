// Jobs 28-31 of shared/jobs.md: ad start-up, configuration and serving.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from the state the Play constructor resets, with PlayerPrefs wiped, so any ad
/// setting read here was written by the scene itself.
/// </summary>
public class AdTests : Play
{
	[Fact]
	public void Job28_SdkStartStoresIdsAndStartsHeyzap ()
	{
		Start ("Ads", "wait 0.1");
		Assert.Equal ("unity-demo", PlayerPrefs.GetString ("UnityID"));
		Assert.Equal ("admob-inter-demo", PlayerPrefs.GetString ("AdmobInter"));
		Assert.Equal ("admob-banner-demo", PlayerPrefs.GetString ("AdmobBanner"));
		Assert.True (Heyzap.HZInterstitialAd.IsAvailable ());
	}

	[Fact]
	public void Job29_ServerReplyBecomesTheAdConfiguration ()
	{
		// Binding port 0 lets the OS pick a free loopback port. The listener is stopped straight
		// away so the config server can bind that same number.
		var probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		using (Process server = Launch ("AdConfigServer.dll", port.ToString (), null)) {
			// Blocks until the server prints its first line, so the game run below only starts
			// after the server is up.
			server.StandardOutput.ReadLine ();
			// This out-of-process run gets the server as its http_proxy through Launch. The
			// in-process host started next calls the server by its address instead.
			string output = Run ("Ads", "wait 3.5\ntap 0.6 0.1\nwait 0.1\n", "http://127.0.0.1:" + port);
			Start ("Ads", "wait 0.1");
			DB db = Get<DB> ("DB");
			db.POST ("http://127.0.0.1:" + port + "/getdata/1001.php?ID=tps", new System.Collections.Generic.Dictionary<string, string> { { "game", "tps" } });
			Do ("wait 0.1");
			Assert.Equal ("3", PlayerPrefs.GetString ("onLoad"));
			// An ID the server does not know must log a 404 error, and onRewardVideo must still
			// read 5 afterwards.
			db.GET ("http://127.0.0.1:" + port + "/getdata/1001.php?ID=unknown");
			Do ("wait 0.1");
			Assert.Contains ("WWW Error: 404", Log);
			Assert.Equal ("5", PlayerPrefs.GetString ("onRewardVideo"));
			// The asserts on output can follow the kill, because Run already read the game's
			// output to its end.
			server.Kill ();
			Assert.Contains ("Connection Successful!", output);
			Assert.Contains ("On Launch = Chartboost Interstitial", output);
			Assert.Contains ("Chartboost interstitial shown", output);
			Assert.Contains ("Show Admob interstitial", output);
		}
	}

	[Fact]
	public void Job30_FlagsServeTheConfiguredNetworkLaunchAdAndBanner ()
	{
		Start ("Ads", "wait 0.1");
		Assert.Contains ("AdMob banner shown", Log);
		// Both flags are raised in one frame. The test expects one interstitial within 0.1 s with
		// GameOver cleared at once, and the other only after about 3 s more.
		PlayerPrefs.SetInt ("Pause", 1);
		PlayerPrefs.SetInt ("GameOver", 1);
		Do ("wait 0.1");
		Assert.Contains ("Show Heyzap interstitial", Log);
		Assert.Contains ("Heyzap interstitial shown", Log);
		Assert.DoesNotContain ("Show Chartboost interstitial", Log);
		Assert.Equal (0, PlayerPrefs.GetInt ("GameOver"));
		Assert.DoesNotContain ("Show Admob interstitial", Log);
		Do ("wait 3");
		Assert.Contains ("Show Admob interstitial", Log);
		Assert.Contains ("AdMob interstitial shown", Log);
		Engine.Load ("Ads");
		Get<AdCallerScript> ("AdCaller").displayBanner = false;
		Do ("wait 0.1");
		// Splitting on the banner line gives 2 pieces for one occurrence, so the reload with
		// displayBanner off must log no second banner.
		Assert.Equal (2, Log.Split ("AdMob banner shown").Length);
	}

	[Fact]
	public void Job31_TestButtonsRaiseTheirFlags ()
	{
		Start ("Ads", "wait 0.1", "tap 0.6 0.1", "wait 0.05");
		Assert.Contains ("Show Heyzap interstitial", Log);
		Do ("tap 0.1 0.5", "wait 0.05");
		Assert.Contains ("Show Chartboost interstitial", Log);
		Do ("tap 0.6 0.5", "wait 0.05", "tap 0.1 0.9", "wait 0.05");
		Assert.Contains ("Show Unity Video AD", Log);
		Assert.Contains ("Show Heyzap video ad", Log);
		// The RewardVideo flag must be back at 0 once both video buttons have been handled.
		Assert.Equal (0, PlayerPrefs.GetInt ("RewardVideo"));
	}
}
