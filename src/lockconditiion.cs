/*
 * Every frame, reads the saved "level" and toggles two objects: load is shown for an unlocked
 * level, and lock_text for a locked one. Level 1 is always unlocked. Levels 2 to 5 are unlocked
 * only when their LevelNlock key equals 1.
 */
using UnityEngine;

public class lockconditiion : MonoBehaviour {

	public GameObject load;
	public GameObject lock_text;

	int current_level;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		current_level = PlayerPrefs.GetInt("level");

		// Any other value, including 0 when the "level" key is missing, matches no case and leaves
		// both objects as they were.
		switch(current_level)
		{
		case 1:
			load.SetActive(true);
			lock_text.SetActive(false);
			break;

		case 2:
			// A missing lock key reads as 0, so that level is treated as locked.
			if(PlayerPrefs.GetInt("Level2lock")==1)
			{
				load.SetActive(true);
				lock_text.SetActive(false);
			}
			else
			{
				load.SetActive(false);
				lock_text.SetActive(true);
			}
			break;

		case 3:

			if(PlayerPrefs.GetInt("Level3lock")==1)
			{
				load.SetActive(true);
				lock_text.SetActive(false);
			}
			else
			{
				load.SetActive(false);
				lock_text.SetActive(true);
			}
			break;
		case 4:
			
			if(PlayerPrefs.GetInt("Level4lock")==1)
			{
				load.SetActive(true);
				lock_text.SetActive(false);
			}
			else
			{
				load.SetActive(false);
				lock_text.SetActive(true);
			}
			break;
	
		
		case 5:
			
			if(PlayerPrefs.GetInt("Level5lock")==1)
			{
				load.SetActive(true);
				lock_text.SetActive(false);
			}
			else
			{
				load.SetActive(false);
				lock_text.SetActive(true);
			}

			break;

		}


	}
}
