/*
 * Steps through an inspector-set array of Menu panels and keeps one of them open. showMenuLeft
 * moves back one index and showmenu moves forward two, and both stay inside the array. Start sets
 * currentmenu to index 0, so it must run before startLevel or the step methods.
 */
using UnityEngine;

using UnityEngine.UI;

public class currentmenuarray : MonoBehaviour {

	public Menu[] mymenus;
	private Menu currentmenu;

	private int size;
	private int current;
	private int countLevels;

	// Use this for initialization
	void Start () {

		current = 0;
		size = mymenus.Length;


		currentmenu = mymenus[current];
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void startLevel()
	{
		currentmenu.isOpen = true;
	}


	public void showMenuLeft()
	{
		// Index 0 has no left neighbour, so the call does nothing there.
		if(current>=1)
		{
			currentmenu.isOpen = false;
			current--;
			currentmenu = mymenus[current];
			currentmenu.isOpen = true;
		}
	}

	public void showmenu()
	{
		Debug.Log (current);

		// current < size-2 keeps current+2 a valid index. For example, with 5 menus it advances
		// from 0 to 2 and from 2 to 4, but not from 4.
		if(current<size-2)
		{
			currentmenu.isOpen = false;
			// Only a LevelStatus of 1 or less advances; a missing key reads as 0. For any other
			// value, the same menu is closed and reopened.
			if(PlayerPrefs.GetInt("LevelStatus") <= 1)
			{
				current+=2;
			}
			else if(PlayerPrefs.GetInt("LevelStatus") <= 2)
			{
			}
			currentmenu = mymenus[current];
			currentmenu.isOpen = true;
		}


	}

	/// <summary>
	/// Opens any given menu without changing current.
	/// </summary>
	public void showLoadButton(Menu menu)
	{
		Debug.Log ("Here");
		menu.isOpen = true;

	}
	public void currentmenuclose(Menu menu)
	{
		menu.isOpen = false;
		
	}

	
}
