using UnityEngine;

public class DisplayAdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Each button only stores 1 under its PlayerPrefs key, and nothing here clears it. Sizes are
	/// screen fractions, e.g. 20% wide by 20% high, so layout follows resolution.
	/// </summary>
	void OnGUI() {
		//Load Add Button
		if (GUI.Button(new Rect(0, 0 , Screen.width*0.2f , Screen.height*0.2f), "Load")) {
			//Loading Ad
				PlayerPrefs.SetInt("Load", 1);
		}
		
		//Pause Ad
		if (GUI.Button(new Rect(Screen.width*0.5f, 0, Screen.width*0.2f, Screen.height*0.2f), "Pause")) {
			//Pause Ad		
				PlayerPrefs.SetInt("Pause", 1);
		}
		
		//Game Over
		if (GUI.Button(new Rect(0, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.2f), "Game Over")) {
			//Game Over Ad
				PlayerPrefs.SetInt("GameOver", 1);
		}
		
		//Level Clear					
		if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.2f), "Level Clear")) {
			//Level Clear Add
				PlayerPrefs.SetInt("LevelClear", 1);
				}
	
		//Reward Video					
		if (GUI.Button(new Rect(0, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.2f), "Reward Video")) {
			//Reward Video Ad
				PlayerPrefs.SetInt("RewardVideo", 1);
		}
	}
}
