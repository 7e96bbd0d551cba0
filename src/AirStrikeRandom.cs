using UnityEngine;

/// <summary>
/// Air strike random. This atike runs in event based game play.
/// </summary>
public class AirStrikeRandom : MonoBehaviour {

	/// <summary>
	/// The bomb.
	/// </summary>
	public GameObject bomb;
	/// <summary>
	/// The counter bombs.
	/// </summary>
	private int counterBombs;
	/// <summary>
	/// The gui skin.
	/// </summary>
	public GUISkin guiSkin;
	/// <summary>
	/// The gangsters.
	/// </summary>
	private GameObject[] gangsters;
	/// <summary>
	/// The air strike sound.
	/// </summary>
	public AudioClip airStrikeSound;
	
	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
		counterBombs = 0;
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () {
		// The list is refreshed every frame, so StartAttack targets whichever gangsters exist when
		// it runs.
		gangsters = GameObject.FindGameObjectsWithTag("Gangster");
		// The J key and the on-screen button each need a stored count above zero and a gangster
		// to target, and each consumes one air strike.
		if(PlayerPrefs.GetInt("AirStrikes") > 0 && gangsters.Length > 0 && Input.GetKeyDown (KeyCode.J)){
			Debug.Log ("KeyCode J Pressed");
			GameObject.Find("Camera").GetComponent<AudioSource>().PlayOneShot(airStrikeSound, 1f);
			Invoke ("StartAttack",2f);
			PlayerPrefs.SetInt("AirStrikes", PlayerPrefs.GetInt("AirStrikes") - 1);
			counterBombs ++;
		}
	}

	/// <summary>
	/// Starts the attack.
	/// </summary>
	void StartAttack(){
		// The int overload of Random.Range excludes the maximum, so the index runs 0 to Length-1.
		// Both bombs drop over the same gangster, one 60 up and 10 ahead, the other 40 up and 20
		// behind.
		int randomgangster = Random.Range(0, gangsters.Length);
		Instantiate (bomb, gangsters[randomgangster].transform.position + new Vector3(0f, 60f, 10f), gangsters[randomgangster].transform.rotation);
		Instantiate (bomb, gangsters[randomgangster].transform.position + new Vector3(0f, 40f, -20f), gangsters[randomgangster].transform.rotation);
	}

	/// <summary>
	/// On GUI.
	/// </summary>
	void OnGUI () {
		// The button sits at 40% of screen width and 90% of height, and is 6% by 7% of the screen
		// in size.
		if(GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.9f, Screen.width * 0.06f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles [11])){
			if(PlayerPrefs.GetInt("AirStrikes") > 0 && gangsters.Length > 0){
				Debug.Log ("KeyCode J Pressed");
				Invoke ("StartAttack",2f);
				int randomgangster = Random.Range(0, gangsters.Length);
				GameObject.Find("Camera").GetComponent<AudioSource>().PlayOneShot(airStrikeSound, 1f);
				PlayerPrefs.SetInt("AirStrikes", PlayerPrefs.GetInt("AirStrikes") - 1);
				counterBombs ++;
			}
		}
	}
}
