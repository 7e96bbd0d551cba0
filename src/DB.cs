using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// DB which is the orchestram behind whole game's data jamboree. DB stands for DataBase.
/// It stores downloaded ad network values from server to player prefs and 
/// provides necessary functions to interact with third party networks with the Ad network values.
/// </summary>
public class DB : MonoBehaviour {

	/// <summary>
	/// Ad Network Positions.
	/// </summary>
	private int onLoadPlace;
	/// <summary>
	/// These are indexes into the comma-separated server reply. For "1,2,3,4,5", onLoad gets "1"
	/// (Admob), onPause "2", onGameOver "3", onLevelClear "4" and onRewardVideo "5".
	/// </summary>
	private int onPausePlace = 1;
	private int onGameOverPlace = 2;
	private int onLevelClearPlace = 3;
	private int onRewardVideoPlace = 4;

	/// <summary>
	/// The default load.
	/// </summary>
	public int DefaultLoad;
	/// <summary>
	/// The default pause.
	/// </summary>
	public int DefaultPause;
	/// <summary>
	/// The default game over.
	/// </summary>
	public int DefaultGameOver;
	/// <summary>
	/// The default level clear.
	/// </summary>
	public int DefaultLevelClear;
	/// <summary>
	/// The default reward.
	/// </summary>
	public int DefaultReward;

	/// <summary>
	/// The ad networks of available ones.
	/// </summary>
	private string[] AdNetworks = {
		string.Empty,
		"Admob",
		"Heyzap Interstitial",
		"Chartboost Interstitial",
		"Heyzap Video",
		"Unity Ads",
		"Chartboost Reward",
		"Heyzap Reward",
		"Leadbolt",
	};
	
	// Use this for initialization
	// Store the default ad network values
	void Start () {
		// The inspector defaults are written unconditionally at start. A successful server reply
		// later overwrites them.
		PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
		PlayerPrefs.SetString("onPause", DefaultPause.ToString());
		PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
		PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
		PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Get the specified data and url.
	/// </summary>
	/// <param name="url">URL.</param>
	public WWW GET(string url) {
		WWW www = new WWW(url);
		// The request starts at once and the WWW is returned before it completes. The results
		// arrive only through the coroutine, which writes PlayerPrefs.
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	/// <summary>
	/// Post the specified url.
	/// </summary>
	/// <param name="url">URL.</param>
	public WWW POST(string url, Dictionary<string,string> post) {
		WWWForm form = new WWWForm();
		
		// Each dictionary entry becomes one form field. An empty dictionary posts an empty form.
		foreach(KeyValuePair<string,string> post_arg in post) {
			form.AddField(post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW(url, form);
		
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	/// <summary>
	/// Waits for the request.
	/// </summary>
	/// <returns>The for request.</returns>
	/// <param name="www">Www.</param>
	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding a WWW suspends the coroutine until the download has finished.
		yield return www;
		
		// check for errors
		// Analyze the data returned from server
		if (www.error == null)
		{
			// The reply needs at least five comma-separated fields, and fields past the fifth are
			// ignored. Values are stored as strings and parsed later with int.Parse.
			string[] splitDataString = www.text.Split(',');
			PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
			PlayerPrefs.SetString("onPause", splitDataString[onPausePlace]);
			PlayerPrefs.SetString("onGameOver", splitDataString[onGameOverPlace]);
			PlayerPrefs.SetString("onLevelClear", splitDataString[onLevelClearPlace]);
			PlayerPrefs.SetString("onRewardVideo", splitDataString[onRewardVideoPlace]);
			
			Debug.Log("Connection Successful!");
			Debug.Log("Received data = " + www.text);
			// The logged name is the AdNetworks entry at the parsed value. Index 0 is the empty
			// entry for "no ad".
			Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
		} else {
			// Check if any ad values has previouly stored in local player prefs
			if(!keyExists("onLoad")){
				PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
			}
			if(!keyExists("onPause")){
				PlayerPrefs.SetString("onPause", DefaultPause.ToString());
			}
			if(!keyExists("onGameOver")){
				PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
			}
			if(!keyExists("onLevelClear")){
				PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
			}
			if(!keyExists("onRewardVideo")){
				PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
			}
			
			Debug.Log("Connection Failed!");
			Debug.Log("WWW Error: "+www.error);
			Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
			// If any errors, then use default value
		}
		
	}
	
	/// <summary>
	/// Keys the exists.
	/// </summary>
	/// <returns><c>true</c>, if exists was keyed, <c>false</c> otherwise.</returns>
	/// <param name="keyID">Key I.</param>
	bool keyExists(string keyID){
		if(PlayerPrefs.HasKey(keyID)){
			return true;
		}else{
			return false;
		}
	}
}
