/*
 * Draws a full-screen splash texture with a prompt label. Any key or mouse press loads scene index
 * 1 and switches the label to Loading.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour 
{
	public Texture splashScreen;
	public GUIStyle guiStyle;
	private bool loading = false;
	public GUISkin guiSkin;
		void Start () 
		{
			loading = false;
		}
	void OnGUI () 
	{
		// OnGUI can run several times a frame, so the texture is redrawn on every pass.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),splashScreen);
		if(Input.anyKeyDown)
		{
			Application.LoadLevel(1);
			loading = true;
		}
		// The font size is set on every GUI pass and replaces any value set in the inspector.
		guiStyle.fontSize = 50;
		if(!loading)
		GUI.Label(new Rect(Screen.width*0.38f,Screen.height*0.45f,Screen.width,Screen.height),"Tap To Continue",guiStyle);
		else
		GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.45f,Screen.width,Screen.height),"Loading...",guiStyle);
	}

}
