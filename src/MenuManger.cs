/*
 * Runs the main menu. It opens and closes Menu panels, plays a click sound through the Main
 * Camera's AudioSource on many buttons, and saves player choices as PlayerPrefs integers: gun,
 * season, level and bought guns. Scenes that load later read these values. The public handlers are
 * meant to be wired to UI events. Start selects the first carousel page from mymenus and reopens
 * CurrentMenu. Update reapplies the saved gun purchases and the static sound flags every frame.
 * Scenes load either directly through Application.LoadLevel or after a one-second Invoke delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuManger : MonoBehaviour {

    public AudioClip clickSound;
    /// <summary>
    /// These are static, so the sound state is shared by every instance and kept across scene
    /// loads. Sound flips both together. Update sets volume 1 when both are true and volume 0 when
    /// both are false.
    /// </summary>
    public static bool txt_bool = true;
    public static bool sound_bool = true;
    /// <summary>
    /// Assign this in the Inspector. ShowMenu, Showothermenu and the Show_level_lock methods all do
    /// nothing while it is null, and none of them can set it from null.
    /// </summary>
    public Menu CurrentMenu;
    /// <summary>
    /// Lock1 to Lock4 are shown instead of the requested level menu when the matching LevelNlock
    /// pref is not 1.
    /// </summary>
    public Menu Lock1;
    public Menu Lock2;
    public Menu Lock3;
    public Menu Lock4;
    /// <summary>
    /// Shop buttons for the 5000-coin gun. Once selectgun2 is saved as 1, Update keeps select shown
    /// and buy hidden.
    /// </summary>
    public GameObject select;
    public GameObject buy;
    /// <summary>
    /// The same pair for the 10000-coin gun, driven by selectgun3.
    /// </summary>
    public GameObject select1;
    public GameObject buy1;


    /// <summary>
    /// Activates the passed object only when coins_count is at least 10000. It writes no pref and
    /// deducts no coins.
    /// </summary>
    public void gameobject_setactivefalse1(GameObject select)
    {
        // An unset coins_count reads as 0, so this stays inactive until a coin count has been
        // saved.
        if (PlayerPrefs.GetInt("coins_count") >= 10000)
        {
            select.SetActive(true);

        }
    }


    public void gameobject_setactive1(GameObject select)
    {
        if (PlayerPrefs.GetInt("coins_count") >= 10000)
        {
            select.SetActive(true);

            // Saving selectgun3 makes the unlock persist: from now on Update shows select1 and
            // hides buy1 every frame, including after a restart. Coins are only checked here,
            // never spent.
            PlayerPrefs.SetInt("selectgun3", 1);
        }
    }

    /// <summary>
    /// Same as gameobject_setactive1 with a 5000-coin threshold and the selectgun2 key.
    /// </summary>
    public void gameobject_setactive(GameObject select)
    {
        if (PlayerPrefs.GetInt("coins_count") >= 5000)
        {
            select.SetActive(true);

            PlayerPrefs.SetInt("selectgun2", 1);
        }
    }


    /// <summary>
    /// Hides the buy button only when the 5000-coin check passes, so a failed purchase leaves it
    /// visible.
    /// </summary>
    public void gameobject_setactivefalse(GameObject buy)
    {
        if (PlayerPrefs.GetInt("coins_count") >= 5000)
        {
            buy.SetActive(false);

        }
    }


    /// <summary>
    /// GunSelect values do not follow button order: gun2_pref writes 2 and gun3_pref writes 1.
    /// </summary>
    public void gun1_pref()
    {
        PlayerPrefs.SetInt("GunSelect", 0);
    }
    public void gun2_pref()
    {
        PlayerPrefs.SetInt("GunSelect", 2);
    }
    public void gun3_pref()
    {
        PlayerPrefs.SetInt("GunSelect", 1);
    }

    /// <summary>
    /// Closes the open panel before opening the new one. menu must not be null.
    /// </summary>
    public void ShowMenu(Menu menu)
    {
        if (CurrentMenu != null)
        {
            CurrentMenu.isOpen = false;
            CurrentMenu = menu;
            CurrentMenu.isOpen = true;

        }
    }
    /// <summary>
    /// Unlike ShowMenu, this leaves the previous panel open, opens the new one on top, and then
    /// tracks the new one as CurrentMenu.
    /// </summary>
    public void Showothermenu(Menu menu)
    {

        // The scene needs an active object named Main Camera with an AudioSource. Otherwise Find
        // or GetComponent returns null and this line throws.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);

        if (CurrentMenu != null)
        {
            CurrentMenu = menu;
            CurrentMenu.isOpen = true;

        }
    }



    /// <summary>
    /// Opens the panel without changing CurrentMenu, so later ShowMenu calls will not close it.
    /// </summary>
    public void othermenuopen(Menu menu)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);
        menu.isOpen = true;



    }
    /// <summary>
    /// Opens the level menu if Level2lock (written when level 1 is cleared) is 1, otherwise the
    /// Lock1 menu; an unset key reads as 0 and so counts as locked.
    /// </summary>
    public void Show_level_lock1(Menu menu)
    {
        // As with Showothermenu, the previous panel stays open.
        if (CurrentMenu != null)
        {

            if (PlayerPrefs.GetInt("Level2lock") == 1)

            {
                CurrentMenu = menu;

            }
            else
            {
                CurrentMenu = Lock1;

            }
            CurrentMenu.isOpen = true;

        }
    }
    /// <summary>
    /// Show_level_lock2 to 4 repeat Show_level_lock1 with the pairs Level3lock/Lock2,
    /// Level4lock/Lock3 and Level5lock/Lock4.
    /// </summary>
    public void Show_level_lock2(Menu menu)
    {
        if (CurrentMenu != null)
        {

            if (PlayerPrefs.GetInt("Level3lock") == 1)

            {
                CurrentMenu = menu;

            }
            else
            {
                CurrentMenu = Lock2;
            }
            CurrentMenu.isOpen = true;

        }
    }

    public void Show_level_lock3(Menu menu)
    {
        if (CurrentMenu != null)
        {

            if (PlayerPrefs.GetInt("Level4lock") == 1)

            {
                CurrentMenu = menu;

            }
            else
            {
                CurrentMenu = Lock3;

            }
            CurrentMenu.isOpen = true;

        }
    }
    public void Show_level_lock4(Menu menu)
    {
        if (CurrentMenu != null)
        {

            if (PlayerPrefs.GetInt("Level5lock") == 1)

            {
                CurrentMenu = menu;
            }
            else
            {
                CurrentMenu = Lock4;
            }
            CurrentMenu.isOpen = true;

        }
    }


    /// <summary>
    /// Closes the given panel. A null argument skips the close but still plays the click.
    /// CurrentMenu is not changed, so it may still refer to the panel just closed.
    /// </summary>
    public void OtherMenu(Menu othermenu)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);
        if (othermenu != null)
        {
            othermenu.isOpen = false;
        }
    }

    /// <summary>
    /// Invoke looks up level1load by name after one second of scaled time. Renaming that method
    /// breaks the load without a compile error.
    /// </summary>
    public void Load_Level1()
    {
        Invoke("level1load", 1f);
    }

 

    /// <summary>
    /// Carousel pages stepped through by showmenu and showMenuLeft. Start reads element 0, so the
    /// array needs at least one entry.
    /// </summary>
    public Menu[] mymenus;
    private Menu currentmenu;

    private int size;
    /// <summary>
    /// Index of the open carousel page. showMenuLeft and showmenu keep it between 0 and 4.
    /// </summary>
    private  int current;
    /// <summary>
    /// Reopens the current carousel page. Start must have run first, or currentmenu is still null.
    /// </summary>
    public void startLevel()
    {
       
        currentmenu.isOpen = true;

    }




	// Use this for initialization
	public void Start () {
        current = 0;
        size = mymenus.Length;
        currentmenu = mymenus[current];

        // Resetting to 1 matters because the delayed loads use Invoke, which counts scaled time
        // and would never fire at a scale of 0.
        Time.timeScale = 1f;
        // ShowMenu assigns CurrentMenu to itself here, so this just closes and reopens the panel
        // set in the Inspector.
        ShowMenu(CurrentMenu);

	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();

        }
        // The purchase is reapplied every frame instead of once, so a buy made through
        // gameobject_setactive shows up on the next frame and again after any reload.
        if (PlayerPrefs.GetInt("selectgun2") == 1)
        {

            select.SetActive(true);
            buy.SetActive(false);

        }
        if (PlayerPrefs.GetInt("selectgun3") == 1)
        {
            select1.SetActive(true);
            buy1.SetActive(false);

        }

        // A mixed state, with one flag true and one false, leaves the volume unchanged. Because
        // Sound flips both flags, they stay equal as long as only Sound changes them.
        if (sound_bool == true && txt_bool == true)
        {
            AudioListener.volume = 1;


        }
        else if (sound_bool == false && txt_bool == false)
        {
            AudioListener.volume = 0;
        }

    }
  
    

    /// <summary>
    /// Load_Level2 to 5 use the same one-second Invoke delay as Load_Level1, but their targets load
    /// scenes by name rather than by build index.
    /// </summary>
    public void Load_Level2()
    {
        Invoke("level2load", 1f);
    }
    public void Load_Level3()
    {
        Invoke("level3load", 1f);

    }
    public void Load_Level4()
    {
        Invoke("level4load", 1f);
    }
    public void Load_Level5()
    {
        Invoke("level5load", 1f);
    }
    /// <summary>
    /// Writes one-hot flags: exactly one of level1 to level5 is 1 and the rest are 0. The
    /// level2_prefs to level5_prefs methods follow the same pattern.
    /// </summary>
    public void level1_prefs()
    {
        PlayerPrefs.SetInt("level1", 1);
        PlayerPrefs.SetInt("level2", 0);
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("level4", 0);
        PlayerPrefs.SetInt("level5", 0);

    }
    public void level2_prefs()
    {
        PlayerPrefs.SetInt("level1", 0);
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("level4", 0);
        PlayerPrefs.SetInt("level5", 0);

    }
    public void level3_prefs()
    {
        PlayerPrefs.SetInt("level1", 0);
        PlayerPrefs.SetInt("level2", 0);
        PlayerPrefs.SetInt("level3", 1);
        PlayerPrefs.SetInt("level4", 0);
        PlayerPrefs.SetInt("level5", 0);

    }
    public void level4_prefs()
    {
        PlayerPrefs.SetInt("level1", 0);
        PlayerPrefs.SetInt("level2", 0);
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("level4", 1);
        PlayerPrefs.SetInt("level5", 0);

    }
    public void level5_prefs()
    {
        PlayerPrefs.SetInt("level1", 0);
        PlayerPrefs.SetInt("level2", 0);
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("level4", 0);
        PlayerPrefs.SetInt("level5", 1);

    }
    /// <summary>
    /// Loads build index 2. The other loaders use scene names instead.
    /// </summary>
    void level1load()
    {
        Application.LoadLevel(2);
    }
    void level2load()
    {
        Application.LoadLevel("Level2");
    }
    void level3load()
    {
        Application.LoadLevel("Level3");
    }
    void level4load()
    {
        Application.LoadLevel("Level4");
    }
    void level5load()
    {
        Application.LoadLevel("Level5");
    }

    /// <summary>
    /// Flipping both flags keeps them equal, so the next Update sets the volume to 0 or 1.
    /// </summary>
    public void Sound()
    {

        sound_bool = !sound_bool;
        txt_bool = !txt_bool;
    }
    public void season_pref1()
    {
        PlayerPrefs.SetInt("season", 1);
    }
    public void season_pref2()
    {
        PlayerPrefs.SetInt("season", 2);
    }
    public void season_pref3()
    {
        PlayerPrefs.SetInt("season", 3);
    }
    /// <summary>
    /// loadlevel maps only values 1 to 5 to a scene. Values 6 to 10 from level_pref6 to 10 are
    /// saved but load nothing there.
    /// </summary>
    public void level_pref1()
    {
        PlayerPrefs.SetInt("level", 1);
    }
    public void level_pref2()
    {
        PlayerPrefs.SetInt("level", 2);
    }
    public void level_pref3()
    {
        PlayerPrefs.SetInt("level", 3);
    }
    public void level_pref4()
    {
        PlayerPrefs.SetInt("level", 4);
    }
    public void level_pref5()
    {
         PlayerPrefs.SetInt("level", 5);
    } 
    public void level_pref6()
    {
        PlayerPrefs.SetInt("level", 6);
    }
    public void level_pref7()
    {
        PlayerPrefs.SetInt("level", 7);
    }
    public void level_pref8()
    {
        PlayerPrefs.SetInt("level", 8);
    }
    public void level_pref9()
    {
        PlayerPrefs.SetInt("level", 9);
    }
    public void level_pref10()
    {
        PlayerPrefs.SetInt("level", 10);
    }
    public void Quit()
    {
        Application.Quit();
    }


    /// <summary>
    /// Opens a store page through the platform's URL handler after the click sound.
    /// </summary>
    public void MoreApps()
    {

        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");

    }
   
    /// <summary>
    /// Steps the carousel back one page and stops at index 0. At 0, only the click plays.
    /// </summary>
    public void showMenuLeft()
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);
       
        if (current >= 1)
        {
         
            currentmenu.isOpen = false;
          
            current -= 1;
            currentmenu = mymenus[current];
            currentmenu.isOpen = true;
           

        }

       
    }



    /// <summary>
    /// Maps the saved level to build index level + 1. For example, level 3 loads index 4. Any other
    /// value, including an unset 0, loads nothing.
    /// </summary>
    public void loadlevel()
    {
		

        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);
        // The pref does not change between these checks, so at most one branch matches.
        if (PlayerPrefs.GetInt("level") == 1)
        {
            Application.LoadLevel(2);
        }
        if (PlayerPrefs.GetInt("level") == 2)
        {
            Application.LoadLevel(3);
        }
        if (PlayerPrefs.GetInt("level") == 3)
        {
            Application.LoadLevel(4);
        }
        if (PlayerPrefs.GetInt("level") == 4)
        {
            Application.LoadLevel(5);
        }
        if (PlayerPrefs.GetInt("level") == 5)
        {
            Application.LoadLevel(6);
        }
    }

    /// <summary>
    /// Steps forward only while current is below 4, so mymenus needs at least five entries. For
    /// example, current 3 becomes 4, and further presses only log and play the click.
    /// </summary>
    public void showmenu()
    {

      

        Debug.Log( current);
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(clickSound,1f);
       
        if (current < 4)
        {

            currentmenu.isOpen = false;
            current += 1;
            currentmenu = mymenus[current];
            currentmenu.isOpen = true;

        }



    }
}
