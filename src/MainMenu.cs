/*
 * Draws the main menu with immediate-mode GUI, switching screens through the exit, helpScreen and
 * Settings flags. The main screen shows only while all three are false. Its buttons start play,
 * set one of the flags, or open an external page, and each other screen returns by clearing its
 * own flag. Sound and music switches are stored in PlayerPrefs.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Texture BG;
	public Texture ExitBG;
	public Texture HelpScreenT;
	public Texture SettingsBG;
	public GUISkin skin;
	public bool  exit ;
	public bool helpScreen;
	public bool Settings;
	void Start () {
	
	}
	void Update () {
	
	}
	void OnGUI () {
		GUI.skin =skin;
		if(exit == false && helpScreen ==false && Settings ==false)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BG);
			// Five buttons in a row at 17% steps, each 15% wide. On a 1280-pixel screen the first
			// starts at x=128 and is 192 pixels wide.
			if(GUI.Button(new Rect(Screen.width *0.1f,Screen.height*0.35f,Screen.width*0.15f,Screen.height*0.26f),string.Empty,skin.customStyles[0]))
			{
				// Loads build index 1, the same scene the in-game menu buttons load.
				Application.LoadLevel(1);
			}
			if(GUI.Button(new Rect(Screen.width *0.27f,Screen.height*0.35f,Screen.width*0.15f,Screen.height*0.26f),string.Empty,skin.customStyles[1]))
			{
				Settings =true;
			}
			if(GUI.Button(new Rect(Screen.width *0.44f,Screen.height*0.35f,Screen.width*0.15f,Screen.height*0.26f),string.Empty,skin.customStyles[2]))
			{
				Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.passenger.bus.simulator");
			}
			if(GUI.Button(new Rect(Screen.width *0.61f,Screen.height*0.35f,Screen.width*0.15f,Screen.height*0.26f),string.Empty,skin.customStyles[3]))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
			}
			if(GUI.Button(new Rect(Screen.width *0.78f,Screen.height*0.35f,Screen.width*0.15f,Screen.height*0.26f),string.Empty,skin.customStyles[4]))
			{
				helpScreen =true;
			}
			if(GUI.Button(new Rect(Screen.width *0.8f,Screen.height*0.9f,Screen.width*0.15f,Screen.height*0.09f),string.Empty,skin.customStyles[5]))
			{
				exit = true;
			}
		}
		if(Settings == true)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),SettingsBG);
			// A key never written reads as 0, so on first launch both switches show style 18 and a
			// click writes 1. Style 19 marks the on state, and clicking it writes 0.
			if(PlayerPrefs.GetInt("Sound")==1 )
			{
				if(GUI.Button(new Rect(Screen.width*0.68f,Screen.height*0.275f,Screen.width*0.14f,Screen.height*0.1f),string.Empty,skin.customStyles[19]))
				{
					PlayerPrefs.SetInt("Sound",0);
				}	
			}
			if(PlayerPrefs.GetInt("Music")==1 )
			{
				if(GUI.Button(new Rect(Screen.width*0.68f,Screen.height*0.415f,Screen.width*0.14f,Screen.height*0.1f),string.Empty,skin.customStyles[19]))
				{
					PlayerPrefs.SetInt("Music",0);
				}	
			}
			if(PlayerPrefs.GetInt("Sound")==0 )
			{
				if(GUI.Button(new Rect(Screen.width*0.68f,Screen.height*0.275f,Screen.width*0.14f,Screen.height*0.1f),string.Empty,skin.customStyles[18]))
				{
					PlayerPrefs.SetInt("Sound",1);
				}	
			}
			if(PlayerPrefs.GetInt("Music")==0 )
			{
				if(GUI.Button(new Rect(Screen.width*0.68f,Screen.height*0.415f,Screen.width*0.14f,Screen.height*0.1f),string.Empty,skin.customStyles[18]))
				{
					PlayerPrefs.SetInt("Music",1);
				}	
			}
			if(GUI.Button(new Rect(Screen.width *0.8f,Screen.height*0.9f,Screen.width*0.15f,Screen.height*0.09f),string.Empty,skin.customStyles[6]))
			{
				Settings = false;
			}
		}
		if(helpScreen == true)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),HelpScreenT);
			// The help screen has no button. It closes only while Escape is held during a GUI
			// pass.
			if(Input.GetKey(KeyCode.Escape))
			{
				helpScreen =false;
			}
		}
		// Confirmation screen: the corner button and the second large button both just return to
		// the main screen.
		if(exit == true)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),ExitBG);
			if(GUI.Button(new Rect(Screen.width *0.8f,Screen.height*0.9f,Screen.width*0.15f,Screen.height*0.09f),string.Empty,skin.customStyles[6]))
			{
				exit = false;
			}
			if(GUI.Button(new Rect(Screen.width*0.27f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[7]))
			{
				// Application.Quit is ignored when running in the editor.
				Application.Quit();
			}
			if(GUI.Button(new Rect(Screen.width*0.52f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),string.Empty,skin.customStyles[8]))
			{
				exit = false;
			}
		}
	}
}
