// Jobs 1-9 of shared/jobs.md: the splash screen and the menus.
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Job01_SplashTapShowsLoadingAndLoadsMenu ()
	{
		Start ("Splash", "wait 0.1");
		Assert.Contains ("Tap To Continue", Screen);
		Input.mouseHeld = true;
		// A held touch for one frame must draw Loading... and load Menu in that same frame.
		Engine.Frame ();
		Assert.Contains ("Loading...", Screen);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job02_MainMenuSettingsShareHelpExitAndPlay ()
	{
		// This tap opens the settings, where the on toggle is drawn.
		Start ("MainMenu", "wait 0.1", "tap 0.3 0.4");
		Assert.Contains ("on", Screen);
		// Each tap flips Sound once, though both toggles are drawn at the same place.
		Do ("tap 0.7 0.3");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Do ("tap 0.7 0.3");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		// Prefs start wiped, so one tap turns Music from 0 to 1.
		Do ("tap 0.7 0.45");
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		// These taps go to exit and back, then share, more games and help. Each link shows up as
		// an OpenURL line in the log.
		Do ("tap 0.85 0.93", "tap 0.5 0.4", "tap 0.7 0.4", "tap 0.85 0.4");
		Assert.Contains ("OpenURL http://www.facebook.com/sharer", Log);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Developer", Log);
		Assert.Contains ("help", Screen);
		// Escape leaves help. The exit dialogue is then cancelled with one tap, reopened, and
		// confirmed with the other, which sets Engine.quit.
		Do ("key Escape", "tap 0.85 0.93");
		Assert.Contains ("exitBG", Screen);
		Do ("tap 0.6 0.5", "wait 0.05");
		Assert.DoesNotContain ("exitBG", Screen);
		Do ("tap 0.85 0.93", "tap 0.35 0.5");
		Assert.True (Engine.quit);
		Start ("MainMenu", "wait 0.1", "tap 0.15 0.4");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job03_UguiMainMenuPanelsSoundAndLoad ()
	{
		Start ("MainMenu", "wait 0.1");
		Assert.True (Open ("MainPanel"));
		// switchmenu swaps panels: MainPanel closes as SettingsPanel opens, and the second call
		// swaps them back.
		Do ("click Canvas switchmenu SettingsPanel");
		Assert.False (Open ("MainPanel"));
		Assert.True (Open ("SettingsPanel"));
		Do ("click Canvas switchmenu MainPanel");
		Assert.False (Open ("SettingsPanel"));
		// showothermenu toggles SoundPanel and the Sound pref together. The first call closes it
		// and stores 0, the second opens it and stores 1.
		Do ("click Canvas showothermenu SoundPanel");
		Assert.False (Open ("SoundPanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Do ("click Canvas showothermenu SoundPanel");
		Assert.True (Open ("SoundPanel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Do ("click Canvas loadlevel");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job04_PanelTakesInputOnlyWhileOpen ()
	{
		Start ("Menu", "wait 0.1");
		// An open panel takes input. A closed one blocks no raycasts, and OtherMenu makes
		// MainMenuPanel stop taking input.
		Assert.True (Get<CanvasGroup> ("MainMenuPanel").interactable);
		Assert.False (Get<CanvasGroup> ("GunPanel").blocksRaycasts);
		Do ("click MenuManger OtherMenu MainMenuPanel");
		Assert.False (Get<CanvasGroup> ("MainMenuPanel").interactable);
	}

	[Fact]
	public void Job05_LevelSelectNavigationAndCarouselEnds ()
	{
		Start ("Menu", "wait 0.1", "click MenuManger ShowMenu GunPanel");
		Assert.False (Open ("MainMenuPanel"));
		Assert.True (Open ("GunPanel"));
		Do ("click MenuManger Showothermenu LevelPanel", "click MenuManger othermenuopen Lock4");
		Assert.True (Open ("GunPanel") && Open ("LevelPanel") && Open ("Lock4"));
		Do ("click MenuManger startLevel");
		// Six presses either way stop at Page5 and at Page1, so the carousel holds at both ends.
		for (int i = 0; i < 6; i++)
			Do ("click MenuManger showmenu");
		Assert.True (Open ("Page5"));
		Assert.False (Open ("Page4"));
		for (int i = 0; i < 6; i++)
			Do ("click MenuManger showMenuLeft");
		Assert.True (Open ("Page1"));
		Assert.False (Open ("Page2"));
		Do ("click LevelCarousel startLevel", "click LevelCarousel showmenu", "click LevelCarousel showmenu", "click LevelCarousel showmenu");
		// Three presses after startLevel reach LevelPage5. One left reaches LevelPage4, and the
		// press right after it leaves LevelPage4 open.
		Assert.True (Open ("LevelPage5"));
		Do ("click LevelCarousel showMenuLeft");
		Assert.True (Open ("LevelPage4"));
		Assert.False (Open ("LevelPage5"));
		Do ("click LevelCarousel showmenu");
		Assert.True (Open ("LevelPage4"));
	}

	[Fact]
	public void Job06_LockedLevelShowsItsLock ()
	{
		Start ("Menu", "wait 0.1", "click MenuManger Show_level_lock1 LevelPanel", "click MenuManger level_pref2", "wait 0.1");
		// With Level2lock unset, the level shows its lock text and no load button, and LevelPanel
		// closes.
		Assert.True (Open ("Lock1"));
		Assert.False (Open ("LevelPanel"));
		Assert.True (Obj ("LockText").activeSelf);
		Assert.False (Obj ("LoadButton").activeSelf);
		PlayerPrefs.SetInt ("Level2lock", 1);
		// Once Level2lock is 1, the same level shows its load button and hides the lock text.
		Do ("click MenuManger Show_level_lock1 LevelPanel", "click MenuManger Show_level_lock2 GunPanel", "wait 0.1");
		Assert.True (Open ("LevelPanel"));
		Assert.True (Open ("Lock2"));
		Assert.False (Open ("GunPanel"));
		Assert.True (Obj ("LoadButton").activeSelf);
		Assert.False (Obj ("LockText").activeSelf);
	}

	[Fact]
	public void Job07_ChosenLevelLoads ()
	{
		Start ("Menu", "click MenuManger level_pref3", "click MenuManger loadlevel");
		Assert.Equal ("Level3", Application.loadedLevelName);
		// level4_prefs stores level4 = 1. Load_Level4 and Load_Level1 take effect only after about
		// a second, hence the 1.1 s waits.
		Start ("Menu", "click MenuManger level4_prefs", "click MenuManger Load_Level4", "wait 1.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("level4"));
		Assert.Equal ("Level4", Application.loadedLevelName);
		Start ("Menu", "click MenuManger Load_Level1", "wait 1.1");
		// Load_Level1 must load build index 2.
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Job08_GunShopBuysOnlyAtThePrice ()
	{
		Start ("Menu", "wait 0.1");
		// At 4999 coins the buy does nothing. At 5000 it swaps Buy2 for Select2 and gun2_pref
		// stores GunSelect 2.
		PlayerPrefs.SetInt ("coins_count", 4999);
		Do ("click MenuManger gameobject_setactive Select2", "click MenuManger gameobject_setactivefalse Buy2");
		Assert.False (Obj ("Select2").activeSelf);
		Assert.True (Obj ("Buy2").activeSelf);
		PlayerPrefs.SetInt ("coins_count", 5000);
		Do ("click MenuManger gameobject_setactive Select2", "click MenuManger gameobject_setactivefalse Buy2", "click MenuManger gun2_pref");
		Assert.True (Obj ("Select2").activeSelf);
		Assert.False (Obj ("Buy2").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("GunSelect"));
		// Start does not wipe prefs, so the bought gun stays bought after the restart, and gun 3
		// stays unbought.
		Start ("Menu", "wait 0.1");
		Assert.True (Obj ("Select2").activeSelf);
		Assert.False (Obj ("Buy2").activeSelf);
		Assert.False (Obj ("Select3").activeSelf);
	}

	[Fact]
	public void Job09_SoundToggleLabelAndVolume ()
	{
		Start ("Menu", "wait 0.1", "click MenuManger Sound", "wait 0.1");
		// One Sound call shows Off and mutes the listener. A second call shows ON and sets the
		// volume back to 1.
		Assert.Equal ("Off", Get<UnityEngine.UI.Text> ("SoundText").text);
		Assert.Equal (0, AudioListener.volume);
		Do ("click MenuManger Sound", "wait 0.1");
		Assert.Equal ("ON", Get<UnityEngine.UI.Text> ("SoundText").text);
		Assert.Equal (1, AudioListener.volume);
	}
}
