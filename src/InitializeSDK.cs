using UnityEngine;
using Heyzap;
/// <summary>
/// Initialize SD. This is the first initialize SDK script that loads data from inspector into 
/// the game Ex: Admob banner id, Heyzap id, unity ad id.
/// </summary>
public class InitializeSDK : MonoBehaviour {
	/// <summary>
	/// The heyzap ad id.
	/// </summary>
	public string HeyzapID;

	/// <summary>
	/// The admob inter id.
	/// </summary>
	public string AdmobInter;
	/// <summary>
	/// The admob banner id.
	/// </summary>
	public string AdmobBanner;
	/// <summary>
	/// The unity id.
	/// </summary>
	public string UnityID;
	
	/// <summary>
	/// Start this instance. Starts the initialization process.
	/// </summary>
	void Start () {
		// The PlayerPrefs key names below must match the ones AdCallerScript reads.
		HeyzapAds.Start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
		PlayerPrefs.SetString("UnityID", UnityID);
		PlayerPrefs.SetString("AdmobInter", AdmobInter);
		PlayerPrefs.SetString("AdmobBanner", AdmobBanner);
	}

	// Update is called once per frame
	void Update () {
	}
}
