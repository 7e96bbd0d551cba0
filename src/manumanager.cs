/*
 * Main menu controller. On start, it opens Current_menu and stores Sound as 1. switchmenu closes
 * the tracked menu and opens a new one. showothermenu toggles a menu together with the Sound
 * preference and uses onOff to remember which state it is in.
 */
using UnityEngine;

using UnityEngine.UI;
public class manumanager : MonoBehaviour {

	public Menu Current_menu;
	public GameObject[] slider;
	bool onOff;
	// Use this for initialization
	void Start () {
	onOff = true;
	Current_menu.isOpen = true;
		// Sound is set back to 1 every time this component starts, so an earlier 0 is overwritten.
		PlayerPrefs.SetInt("Sound",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void loadlevel()
	{
		Application.LoadLevel (1);
	}

	public void switchmenu(Menu menu)
	{
		// A null Current_menu is skipped, so the first switch only opens the new menu.
		if (Current_menu != null) {

			Current_menu.isOpen = false;
              
		}

		menu.isOpen = true;
		// Tracking the opened menu lets the next switch close it.
		Current_menu = menu;
       


    }


	void isactive(GameObject image1)
	{
		image1.SetActive (true);
	}
	void isactivefalse(GameObject image1)
	{
		image1.SetActive (false);
	}

	public void MoreApps()
	{
		Debug.Log ("MoreApps");
	}


	public void showothermenu(Menu image)
	{
		// onOff starts true, so the first call closes the menu and stores Sound as 0, and the next
		// call reopens it with Sound 1.
		if(onOff)
		{
			image.isOpen = false;
			Debug.Log("clicked");
			PlayerPrefs.SetInt("Sound",0);
			onOff = false;
		}
		else
		{
			image.isOpen = true;
			Debug.Log ("Animate");
			PlayerPrefs.SetInt("Sound",1);
			onOff = true;
		}	

	}
}
