/*
 * Runs the in-level HUD and the pause, level-cleared and game-over dialogs. Other scripts end play
 * through the static levelCleared and gameOver flags and feed the health bar through playerHealth.
 * Start resets all three because static fields outlive scene loads. Each dialog sets
 * Time.timeScale to 0 and disables the player scripts found in Start, plus the air-strike script
 * in Level5. PlayerPrefs hold the grenade and air-strike counts, level unlock keys, and one-shot
 * keys written when a dialog opens.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	
	public Menu curren_menu;
	public Texture pauseDialogue;
	public Texture levelCompleteDialogue;
	public Texture gameOverDialogue;
	public Texture pauseTex;
	public Texture gameOverTex;
	public Texture levelClearedTex;
	private ChangetoMilitary changetoMilitary;
	private MovingPlayer movingPlayer;
	public Texture healthbarBG;
	public Texture healthBar;
	public Texture healthBarBlue;
	public Texture grenadeCount;
	public Texture airStrike;
	private float healthFloat;
	public GUIStyle guiStyle;
	public Texture bulletBG;
	public Texture bulletStrip1;
	public Texture bulletStrip2;
	private float bulletFloat;
	private AirStrikeRandom airStrikeRandom;
	public Texture girlProfile;
	private bool pause;
	/// <summary>
	/// Each of these three starts true and turns false once its PlayerPrefs key is written, so the
	/// key is written once per dialog opening. Only pauseAd is re-armed, when pause is left.
	/// </summary>
	private bool pauseAd;
	private bool gameOverAd;
	private bool levelClearAd;
	
	public GUISkin guiSkin;
	public static bool levelCleared;
	public static bool gameOver;
	[HideInInspector]
	public static float playerHealth;

	void Start () {
		if(Application.loadedLevelName =="Level5")
		{
			airStrikeRandom=FindObjectOfType(typeof(AirStrikeRandom)) as AirStrikeRandom;
		}
		// OneTime reads 0 until it is set below, so the starting grenades, air strikes and level
		// locks are written only on the first run on a device.
		if(PlayerPrefs.GetInt("OneTime") ==0)
		{
			PlayerPrefs.SetInt("GrenadeCount",5);
			PlayerPrefs.SetInt("AirStrikes",3);
			PlayerPrefs.SetInt("Level2lock",0);
			PlayerPrefs.SetInt("Level3lock",0);
			PlayerPrefs.SetInt("Level4lock",0);
			PlayerPrefs.SetInt("Level5lock",0);
		}
		bulletFloat = 0.14f;
		pause = false;
		levelCleared = false;
		gameOver=false;
		pauseAd =true;
		gameOverAd =true;
		levelClearAd =true;
		playerHealth=1000f;
		// timeScale is global and survives scene loads. Restart and next-level buttons load a
		// scene while it is still 0, so it is restored here.
		Time.timeScale =1;
		PlayerPrefs.SetInt("OneTime",1);
		PlayerPrefs.Save();
		// Update and OnGUI use these without null checks, so every scene using this script needs a
		// ChangetoMilitary and a MovingPlayer.
		changetoMilitary=FindObjectOfType(typeof(ChangetoMilitary)) as ChangetoMilitary;
		movingPlayer=FindObjectOfType(typeof(MovingPlayer)) as MovingPlayer;
	}
	void Update ()
	{
		// Converts to screen-width fractions. Full health of 1000 gives about 0.121, the width of
		// the blue underlay bar; 30 bullets over 214 give about 0.140, matching the starting 0.14.
		healthFloat=playerHealth/8264f;
		// While the weapon script is disabled, the bullet bar keeps its last width.
		if(changetoMilitary.enabled)
		{
			bulletFloat =ChangetoMilitary.bulletNumber/214f;
		}
	}
		
	void OnGUI () {
		GUI.DrawTexture(new Rect(Screen.width*0.01f,Screen.height*0.01f,Screen.width*0.07f,Screen.height*0.1f),girlProfile);
		GUI.DrawTexture(new Rect(Screen.width*0.07f,Screen.height*0.02f,Screen.width*0.121f,Screen.height*0.012f),healthBarBlue);
		GUI.DrawTexture(new Rect(Screen.width*0.07f,Screen.height*0.027f,Screen.width*healthFloat,Screen.height*0.025f),healthBar);
		// GUI draws in call order, so this frame lies over the profile picture and both bars drawn
		// before it.
		GUI.DrawTexture(new Rect(Screen.width*0.01f,Screen.height*0.01f,Screen.width*0.2f,Screen.height*0.1f),healthbarBG);

		GUI.DrawTexture(new Rect(Screen.width*0.24f,Screen.height*0.01f,Screen.width*0.07f,Screen.height*0.1f),grenadeCount);
		GUI.Label (new Rect (Screen.width*0.3f,Screen.height*0.02f, Screen.width, Screen.height), "("+PlayerPrefs.GetInt("GrenadeCount")+")",guiSkin.customStyles[10] );
		
		GUI.DrawTexture(new Rect(Screen.width*0.45f,Screen.height*0.017f,Screen.width*0.06f,Screen.height*0.07f),airStrike);
		GUI.Label (new Rect (Screen.width*0.52f,Screen.height*0.02f, Screen.width, Screen.height), "("+PlayerPrefs.GetInt("AirStrikes")+")",guiSkin.customStyles[10] );

		GUI.DrawTexture(new Rect(Screen.width*0.655f,Screen.height*0.0362f,Screen.width*bulletFloat,Screen.height*0.03f),bulletStrip1);
		GUI.DrawTexture(new Rect(Screen.width*0.65f,Screen.height*0.05f,Screen.width*0.16f,Screen.height*0.05f),bulletStrip2);
		GUI.DrawTexture(new Rect(Screen.width*0.65f,Screen.height*0.03f,Screen.width*0.15f,Screen.height*0.06f),bulletBG);
		GUI.Label (new Rect (Screen.width*0.8f,Screen.height*0.02f, Screen.width, Screen.height), "("+ChangetoMilitary.bulletNumber+"-30)",guiSkin.customStyles[10] );

		if(pause ==false)
		{
			// Escape is polled with GetKey, so holding it during any GUI pass also pauses.
			if(GUI.Button(new Rect(Screen.width*0.925f,Screen.height*0.02f,Screen.width*0.03f,Screen.height*0.06f),string.Empty,guiSkin.customStyles[4]) || Input.GetKey(KeyCode.Escape))
			{
				Time.timeScale =0;
				pause=true;
			}
		}
		if(pause)
		{
			// Repeated on every GUI pass while paused, so the scripts stay off until the resume
			// button turns them back on.
			movingPlayer.enabled=false;
			changetoMilitary.enabled = false;
			// airStrikeRandom is looked up only in Level5, so this name check guards every use of
			// it.
			if(Application.loadedLevelName =="Level5")
			{
				airStrikeRandom.enabled=false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.65f),pauseDialogue);
			GUI.DrawTexture(new Rect(Screen.width*0.445f,Screen.height*0.2f,Screen.width*0.1f,Screen.height*0.08f),pauseTex);
			if(pauseAd)
			{
				// Written once per pause, since pauseAd stays false until one of the buttons below
				// is pressed.
				PlayerPrefs.SetInt("Pause",1);
				pauseAd=false;
			}
			if(GUI.Button(new Rect(Screen.width*0.14f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[5]))
			{
				
				pauseAd=true;
				pause =false;
				movingPlayer.enabled=true;
				changetoMilitary.enabled = true;
				Time.timeScale =1;
			}
			if(GUI.Button(new Rect(Screen.width*0.38f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[6]))
			{
				pauseAd=true;

				Application.LoadLevel(1);
				Time.timeScale =1;
			}
			if(GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[7]))
			{
				pauseAd=true;

				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale =1;
			}
		}
		// Freezes time and disables the same scripts as pause. Nothing here resets levelCleared,
		// so the dialog stays up until a button loads a scene.
		if(levelCleared)
		{
			Time.timeScale = 0;
			if(levelClearAd)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				levelClearAd=false;
			}
			movingPlayer.enabled=false;
			changetoMilitary.enabled = false;
			if(Application.loadedLevelName =="Level5")
			{
				airStrikeRandom.enabled=false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.65f),levelCompleteDialogue);
			GUI.DrawTexture(new Rect(Screen.width*0.445f,Screen.height*0.2f,Screen.width*0.13f,Screen.height*0.1f),levelClearedTex);
			// Level5 gets no next-level button, so its dialog offers only restart and menu.
			if(Application.loadedLevelName =="Level5")
			{
				Debug.Log("Here");
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width*0.14f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[8]))
				{
					// Unlocks the level after the current one and relies on it being the next
					// build index. For example, Level2 writes Level3lock=1 and then loads its own
					// index plus 1.
					if(Application.loadedLevelName =="Level1")
					{
						PlayerPrefs.SetInt("Level2lock",1);
					}
					else if(Application.loadedLevelName =="Level2")
					{
						PlayerPrefs.SetInt("Level3lock",1);
					}
					else if(Application.loadedLevelName =="Level3")
					{
						PlayerPrefs.SetInt("Level4lock",1);
					}
					else if(Application.loadedLevelName =="Level4")
					{
						PlayerPrefs.SetInt("Level5lock",1);
					}
					Application.LoadLevel(Application.loadedLevel+1);
				}
			}
			
			if(GUI.Button(new Rect(Screen.width*0.38f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[7]))
			{
				
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[6]))
			{				
				Time.timeScale =1;
				Application.LoadLevel(1);
			}
		}

		// Same freeze as the cleared dialog, but it offers only restart and menu and unlocks
		// nothing.
		if(gameOver)
		{
			Time.timeScale = 0;
			if(gameOverAd)
			{
				PlayerPrefs.SetInt("GameOver",1);
				gameOverAd=false;
			}
			movingPlayer.enabled=false;
			changetoMilitary.enabled = false;
			if(Application.loadedLevelName =="Level5")
			{
				airStrikeRandom.enabled=false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.65f),gameOverDialogue);
			GUI.DrawTexture(new Rect(Screen.width*0.445f,Screen.height*0.2f,Screen.width*0.1f,Screen.height*0.08f),gameOverTex);
			if(GUI.Button(new Rect(Screen.width*0.14f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[7]))
			{
				
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.76f,Screen.width*0.23f,Screen.height*0.15f),string.Empty,guiSkin.customStyles[6]))
			{
				
				Time.timeScale =1;
				Application.LoadLevel(1);
			}
		}
	}
}
