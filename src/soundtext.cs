using UnityEngine;

using UnityEngine.UI;

public class soundtext : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Refreshed every frame to mirror MenuManger.txt_bool.
		if (MenuManger .txt_bool == true) {
			GetComponent<Text> (). text = "ON";
		} else if (MenuManger .txt_bool == false) {

			GetComponent<Text> (). text = "Off";
		}
	}
}
