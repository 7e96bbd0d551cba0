using UnityEngine;
using GoogleMobileAds.Api;
using Heyzap;
using ChartboostSDK;
using UnityEngine.Advertisements;

/// <summary>
/// Ad caller script.
/// </summary>
public class AdCallerScript : MonoBehaviour {

	/// <summary>
	/// The launch ad.
	/// </summary>
	public bool launchAd;
	/// <summary>
	/// if True AdMob banner shows in the game, either launchscreen, menu, payview or in gameplay...
	/// </summary>
	public bool displayBanner;
	
	/// <summary>
	/// The launch ad value.
	/// </summary>
	private int launchAdValue;
	/// <summary>
	/// The pause ad value.
	/// </summary>
	private int pauseAdValue = 1;
	/// <summary>
	/// The game over ad value.
	/// </summary>
	private int gameOverAdValue = 2;
	/// <summary>
	/// The level clear ad value.
	/// </summary>
	private int levelClearAdValue = 3;
	/// <summary>
	/// The reward video ad value.
	/// </summary>
	private int rewardVideoAdValue = 4;

	/// <summary>
	///  For AdMob
	/// </summary>
	private static InterstitialAd interstitial;
	private static BannerView bannerView;
	
	// The number of ads
	private int numberOfAds = 4;

	// Ad Request
	/// <summary>
	/// Requests the banner.
	/// </summary>
	public void RequestBanner()
	{
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(PlayerPrefs.GetString("AdmobBanner"), AdSize.SmartBanner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	
	/// <summary>
	/// Requests the interstitial.
	/// </summary>
	public void RequestInterstitial()
	{
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));
		// Create an empty ad request.
		AdRequest requestI = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(requestI);
	}
	
	/// <summary>
	/// Destroys the Admob banner.
	/// </summary>
	public void destroyBanner(){
		bannerView.Destroy();
	}
	
	/// <summary>
	/// Inits the ads.
	/// </summary>
	void initAds()
	{
		// First of all initialize all the ads
		Debug.Log("Initializing ADs");
		// The id comes from PlayerPrefs, where InitializeSDK.Start stores it. The same applies to
		// the AdMob ids read in the Request methods.
		Advertisement.Initialize(PlayerPrefs.GetString("UnityID"));
		RequestInterstitial();
		Chartboost.cacheInterstitial(CBLocation.Default);
		HZInterstitialAd.Fetch();
		HZVideoAd.Fetch();
		if(displayBanner){
			RequestBanner();
		}

		// if there is a launch ad, show it after 3 seconds
		if(launchAd){
			// Invoke finds the method by its name string, so renaming displayLaunchAd silently
			// stops the launch ad. The 3 second delay only sets the flag; Update shows the ad.
			Invoke("displayLaunchAd",3.0f);
		}
	}
	
	/// <summary>
	/// Resets the ad prefs.
	/// </summary>
	void resetPrefs(){
		// All five flags are cleared together. Each showAds call ends here, so only the first
		// raised flag in Update's check order is served in a frame, and the rest are dropped.
		PlayerPrefs.SetInt("Load", 0);
		PlayerPrefs.SetInt("Pause", 0);
		PlayerPrefs.SetInt("GameOver", 0);
		PlayerPrefs.SetInt("LevelClear", 0);
		PlayerPrefs.SetInt("RewardVideo", 0);
	}
	
	/// <summary>
	/// Determines whether this instance is reward video.
	/// </summary>
	/// <returns><c>true</c> if this instance is reward video; otherwise, <c>false</c>.</returns>
	public bool isRewardVideo(){
		if(Chartboost.hasRewardedVideo(CBLocation.Default) || HZIncentivizedAd.IsAvailable()){
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Shows the chartboost ad.
	/// </summary>
	/// <returns><c>true</c>, if chartboost was shown, <c>false</c> otherwise.</returns>
	private bool showChartboost(){
		if(Chartboost.hasInterstitial(CBLocation.Default)){
			Chartboost.showInterstitial(CBLocation.Default);
			// The next interstitial is cached straight after showing, so a later call finds one
			// ready.
			Chartboost.cacheInterstitial(CBLocation.Default);
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Shows the heyzap inter ad.
	/// </summary>
	/// <returns><c>true</c>, if heyzap inter ad was shown, <c>false</c> otherwise.</returns>
	private bool showHeyzapInterAd(){
		if(HZInterstitialAd.IsAvailable()){
			HZInterstitialAd.Show();
			HZInterstitialAd.Fetch();
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Shows the heyzap video.
	/// </summary>
	/// <returns><c>true</c>, if heyzap video was shown, <c>false</c> otherwise.</returns>
	private bool showHeyzapVideo(){
		if (HZVideoAd.IsAvailable())
		{ 
			HZVideoAd.Show();
			HZVideoAd.Fetch();
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Shows the admob.
	/// </summary>
	/// <returns><c>true</c>, if admob was showned, <c>false</c> otherwise.</returns>
	private bool showAdmob(){
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			Debug.Log("Admob shown");
			// An AdMob InterstitialAd can be shown only once, so a fresh one is requested after
			// each show.
			RequestInterstitial();
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Shows the unity ads.
	/// </summary>
	/// <returns><c>true</c>, if unity ad video was shown, <c>false</c> otherwise.</returns>
	private bool showUnity(){
		if (Advertisement.IsReady()) {
			Advertisement.Show ();
			return true;
		}else{
			return false;
		}
	}
	
	// Startup of the ads
	void Start () {
		initAds();
	}
	
	// Check For Any Ad Values
	void Update () {
		// Show Launch Ad
		if(PlayerPrefs.GetInt("Load") == 1){
			// Other scripts raise an ad by setting one of these PlayerPrefs ints to 1. The order
			// of these checks decides which one wins when several are set in the same frame.
			showAds(launchAdValue);
		}
		
		// Show Pause Ad
		if(PlayerPrefs.GetInt("Pause") == 1){
			showAds(pauseAdValue);
		}
		
		// Show Game Over Ad
		if(PlayerPrefs.GetInt("GameOver") == 1){
			showAds(gameOverAdValue);
		}
		
		// Show Level Clear Ad
		if(PlayerPrefs.GetInt("LevelClear") == 1){
			showAds(levelClearAdValue);
		}

		// Show Reward Video Ad
		if(PlayerPrefs.GetInt("RewardVideo") == 1){
			showAds(rewardVideoAdValue);
		}
	}
	
	/// <summary>
	/// Shows the ads.
	/// </summary>
	/// <param name="adPosition">Ad position.</param>
	void showAds(int adPosition){
		Debug.Log("In show ads");
		
		// adPosition 0 to 4 selects the PlayerPrefs key that DB writes for that moment of play.
		string onAdPosition = null;
		
		// Make a decision on which ad position will be called
		switch(adPosition){
		case 0:
			onAdPosition = "onLoad";
			break;
			
		case 1:
			onAdPosition = "onPause";
			break;
			
		case 2:
			onAdPosition = "onGameOver";
			break;
			
		case 3:
			onAdPosition = "onLevelClear";
			break;

		case 4:
			onAdPosition = "onRewardVideo";
			break;
			
		default :
			Debug.Log("Invalid value from server");
			break;
		}

		//check whether the ad is available - pull the data from server - Most of the time it is Show or None
		switch(int.Parse(PlayerPrefs.GetString(onAdPosition))){

		// The case numbers are indexes into DB.AdNetworks, e.g. 1 is Admob and 2 is Heyzap
		// Interstitial. 0 means no ad.
		case 0:
			Debug.Log("No ad here");
			break;
		// Each chain tries the preferred network first. Because && short-circuits, it stops at the
		// first show call that returns true, and at most one ad is shown.
		case 1:
			Debug.Log("Show Admob interstitial");
			// If Admob is not available, then try Heyzap
			if(!showAdmob() && !showHeyzapInterAd() && !showChartboost() && !showUnity()){
			}
			break;
			
		case 2:
			Debug.Log("Show Heyzap interstitial");
			if(!showHeyzapInterAd() && !showHeyzapVideo() && !showChartboost() && !showAdmob() && !showUnity()){
			}
			break;
			
		case 3:
			Debug.Log("Show Chartboost interstitial");
			if(!showChartboost() && !showAdmob() && !showUnity() && !showHeyzapVideo() && !showHeyzapInterAd()){
			}
			break;
			
		case 4:
			Debug.Log("Show Heyzap video ad");
			if(!showHeyzapVideo() && !showUnity() && !showChartboost() && !showHeyzapInterAd() && !showAdmob()){
			}
			break;
			
		case 5:
			Debug.Log("Show Unity Video AD");
			if(!showUnity() && !showAdmob() && !showHeyzapVideo() && !showHeyzapInterAd() && !showChartboost()){
			}
			break;
		// Cases 6 and 7 only log, so nothing is shown for those values.
		case 6:
			Debug.Log("Show chartboost reward video");
			break;
			
		case 7:
			Debug.Log("Show Heyzap reward video");
			break;

		// Any value above 7 tries Chartboost, then Heyzap, then Admob.
		default: 
			Debug.Log("Invalid value from server, so show Admob");
			// if Chartboost is not available, then try Heyzap
			if(!showChartboost() && !showHeyzapInterAd() && !showAdmob()){
			}
			break;
		}
		// Clearing the flags after every branch, including "no ad", keeps Update from attempting
		// the same ad again on every frame.
		resetPrefs();
	}
		
	//Function to Call a Launch Ad.
	/// <summary>
	/// Displays the launch AD.
	/// </summary>
	public void displayLaunchAd(){
		if(launchAd){
			PlayerPrefs.SetInt("Load",1);
			Debug.Log("Calling the launch ad");
		}
	}
	
	void OnGUI () {
	}
}
