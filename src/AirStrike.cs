using UnityEngine;

/// <summary>
/// Air strike. This just happens at the menu screen before you enter into arena.
/// </summary>
public class AirStrike : MonoBehaviour {

	/// <summary>
	/// The air strike time for menu scene.
	/// </summary>
	private bool airStrikeTime;
	/// <summary>
	/// The bombs.
	/// </summary>
	public GameObject[] bombs;
	/// <summary>
	/// The gui skin.
	/// </summary>
	public GUISkin guiSkin;
	/// <summary>
	/// The carpet bombing audio clip.
	/// </summary>
	public AudioClip carpetBombing;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
		airStrikeTime = true;
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () {
	}

	/// <summary>
	/// Starts the attack.
	/// </summary>
	void StartAttack(){
		// bombs must hold at least three entries. Only the first three are activated.
		bombs[0].SetActive(true);
		bombs[1].SetActive(true);
		bombs[2].SetActive(true);
	}

	/// <summary>
	/// On GUI. This function will start air strike to gangsters
	/// </summary>
	void OnGUI () {
		// While airStrikeTime is true, time is frozen and movement and camera scripts are disabled
		// on every GUI pass until the button is pressed.
		if(airStrikeTime){
		Time.timeScale = 0;
		gameObject.GetComponent<ChangetoMilitary>().enabled = false;
		gameObject.GetComponent<MovePlayer>().enabled = false;
		gameObject.GetComponent<HeroCamera>().enabled = false;
			// The button is centred: with x at 0.45 and width 0.1 of the screen, it spans 45% to
			// 55%. The skin needs at least 12 custom styles.
			if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [11])) {
				Time.timeScale = 1;
				gameObject.GetComponent<ChangetoMilitary>().enabled = true;
				gameObject.GetComponent<MovePlayer>().enabled = true;
				gameObject.GetComponent<HeroCamera>().enabled = true;
				GameObject.Find("Camera").GetComponent<AudioSource>().PlayOneShot(carpetBombing, 1f);
				PlayerPrefs.SetInt("AirStrikes", PlayerPrefs.GetInt("AirStrikes") - 1);
				// Invoke runs on scaled time, so timeScale has to be back at 1 first or the 2
				// second delay would never elapse.
				Invoke ("StartAttack",2f);
				airStrikeTime = false;
			}
		}
	}
}
