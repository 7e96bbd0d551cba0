// The game's scenes, built in code the way their scene files would hold them: the names, tags and
// inspector fields that the scripts look up and read. Art and sound are blank named placeholders.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers the scenes in build order, then the two started by name.</summary>
	public static void Register ()
	{
		// The five levels share one builder, and Level tells them apart by the loaded level's
		// name.
		Engine.AddScene ("Splash", Splash);
		Engine.AddScene ("Menu", LevelSelect);
		for (int i = 1; i <= 5; i++)
			Engine.AddScene ("Level" + i, Level);
		Engine.AddScene ("MainMenu", MainMenuScene);
		Engine.AddScene ("Ads", () => AdObjects (true));
	}

	/// <summary>
	/// The parent is set before localPosition, so the coordinates are relative to the parent, or
	/// world coordinates when there is none.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject (name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static Texture Tex (string name) { return new Texture { name = name }; }

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static GUISkin Skin (params string[] names)
	{
		// The styles land in customStyles in the order given; with no names the array is empty.
		return new GUISkin { customStyles = Array.ConvertAll (names, n => new GUIStyle { name = n }) };
	}

	static TouchScreenVal Touch (float x, float y, float w, float h, string texture)
	{
		// The area is in screen fractions that TouchScreenVal scales to pixels, and the knob
		// texture takes the area texture's name plus "Knob".
		return new TouchScreenVal { area = new Rect (x, y, w, h), texture = Tex (texture), knob = Tex (texture + "Knob") };
	}

	/// <summary>A uGUI panel whose animator is in state Open while isOpen is true.</summary>
	static Menu Panel (string name)
	{
		GameObject go = Obj (name);
		// Each state query maps the isOpen parameter to Open or Closed; while isOpen is unset,
		// GetBool reads false and the state is Closed.
		go.AddComponent<Animator> ().controller = a => a.GetBool ("isOpen") ? "Open" : "Closed";
		go.AddComponent<CanvasGroup> ();
		go.AddComponent<RectTransform> ();
		return go.AddComponent<Menu> ();
	}

	static void Splash ()
	{
		SplashScreen splash = Obj ("Splash").AddComponent<SplashScreen> ();
		splash.splashScreen = Tex ("splash");
		splash.guiStyle = new GUIStyle ();
		splash.guiSkin = Skin ();
	}

	static void MainMenuScene ()
	{
		MainMenu menu = Obj ("MainMenu").AddComponent<MainMenu> ();
		menu.BG = Tex ("menuBG");
		menu.ExitBG = Tex ("exitBG");
		menu.HelpScreenT = Tex ("help");
		menu.SettingsBG = Tex ("settingsBG");
		// Twenty slots: the first nine are named buttons, 18 and 19 are off and on, and slots 9 to
		// 17 keep the names "style9" to "style17".
		string[] styles = new string[20];
		for (int i = 0; i < 20; i++)
			styles [i] = "style" + i;
		new[] { "play", "settings", "share", "moreApps", "help", "exit", "back", "quit", "cancel" }.CopyTo (styles, 0);
		styles [18] = "off";
		styles [19] = "on";
		menu.skin = Skin (styles);
		Panel ("SettingsPanel");
		// The only panel in this scene whose Menu starts with isOpen set.
		Panel ("SoundPanel").isOpen = true;
		Menu main = Panel ("MainPanel");
		manumanager manager = Obj ("Canvas").AddComponent<manumanager> ();
		manager.Current_menu = main;
		manager.slider = new[] { Obj ("Slider") };
	}

	static void LevelSelect ()
	{
		// Found by its MainCamera tag; it has an AudioSource but no Camera component.
		Obj ("Main Camera", null, 0, 1, -10, "MainCamera").AddComponent<AudioSource> ();
		Menu[] pages = new Menu[5], levelPages = new Menu[5];
		// Page1 to Page5 go to the menu manager's mymenus, and LevelPage1 to LevelPage5 to the
		// carousel.
		for (int i = 0; i < 5; i++) {
			pages [i] = Panel ("Page" + (i + 1));
			levelPages [i] = Panel ("LevelPage" + (i + 1));
		}
		Panel ("LevelPanel");
		Panel ("GunPanel");
		GameObject select = Obj ("Select2"), select1 = Obj ("Select3");
		// Select2 and Select3 start inactive, while Buy2 and Buy3 stay active.
		select.SetActive (false);
		select1.SetActive (false);
		MenuManger manager = Obj ("MenuManger").AddComponent<MenuManger> ();
		manager.clickSound = Clip ("click");
		manager.CurrentMenu = Panel ("MainMenuPanel");
		manager.Lock1 = Panel ("Lock1");
		manager.Lock2 = Panel ("Lock2");
		manager.Lock3 = Panel ("Lock3");
		manager.Lock4 = Panel ("Lock4");
		manager.mymenus = pages;
		manager.select = select;
		manager.buy = Obj ("Buy2");
		manager.select1 = select1;
		manager.buy1 = Obj ("Buy3");
		Obj ("LevelCarousel").AddComponent<currentmenuarray> ().mymenus = levelPages;
		lockconditiion locks = Obj ("LevelLock").AddComponent<lockconditiion> ();
		locks.load = Obj ("LoadButton");
		locks.lock_text = Obj ("LockText");
		GameObject sound = Obj ("SoundText");
		sound.AddComponent<UnityEngine.UI.Text> ();
		sound.AddComponent<soundtext> ();
	}

	/// <summary>The ad start-up, the configuration client and the ad caller; the test buttons only in Ads.</summary>
	static void AdObjects (bool buttons)
	{
		// Every id given is non-empty; the ad SDKs in this program only fill when they are given a
		// non-empty id.
		InitializeSDK sdk = Obj ("InitializeSDK").AddComponent<InitializeSDK> ();
		sdk.HeyzapID = "heyzap-demo";
		sdk.AdmobInter = "admob-inter-demo";
		sdk.AdmobBanner = "admob-banner-demo";
		sdk.UnityID = "unity-demo";
		DB db = Obj ("DB").AddComponent<DB> ();
		db.DefaultLoad = 1;
		db.DefaultPause = 2;
		db.DefaultGameOver = 3;
		db.DefaultLevelClear = 5;
		db.DefaultReward = 4;
		dataFetchScript fetch = Obj ("DataFetch").AddComponent<dataFetchScript> ();
		fetch.Account = "1001";
		fetch.gameAbbrev = "tps";
		AdCallerScript caller = Obj ("AdCaller").AddComponent<AdCallerScript> ();
		caller.launchAd = true;
		caller.displayBanner = true;
		// Only the Ads scene gets the test buttons, because Level passes false.
		if (buttons)
			Obj ("AdButtons").AddComponent<DisplayAdsScript> ();
	}

	static GameObject Body (GameObject go, float radius, float height, bool gravity = true)
	{
		// The capsule's centre is half its height up, so it spans from the object's origin
		// upwards: height 1.8 gives centre 0.9 and a span of 0 to 1.8.
		go.AddComponent<Rigidbody> ().useGravity = gravity;
		CapsuleCollider capsule = go.AddComponent<CapsuleCollider> ();
		capsule.radius = radius;
		capsule.height = height;
		capsule.center = new Vector3 (0, height / 2, 0);
		return go;
	}

	static GameObject Box (GameObject go, float size, bool gravity)
	{
		go.AddComponent<Rigidbody> ().useGravity = gravity;
		// A cube collider with the same length on each side.
		go.AddComponent<BoxCollider> ().size = new Vector3 (size, size, size);
		return go;
	}

	static void Level ()
	{
		// One of Level1 to Level5; AirStrikeRandom is added only in Level5, and DistanceAirStrike
		// only in Level1.
		string level = Application.loadedLevelName;
		GUISkin skin = Skin ("crouch", "stand", "moveLeft", "moveRight", "pause", "resume", "home", "restart", "next", "style9", "count", "airStrike");
		GameObject ground = Obj ("Ground", null, 0, -0.5f, 0);
		// The centre is at -0.5 and the height is 1, so the top face lies at y = 0, where feet at
		// origin stand.
		ground.AddComponent<BoxCollider> ().size = new Vector3 (400, 1, 400);
		Transform cover0 = Obj ("CoverPoint0").transform, cover1 = Obj ("CoverPoint1", null, 8).transform;
		// This object has both the MainCamera tag and a Camera, so Camera.main resolves to it.
		GameObject sky = Obj ("Camera", null, 0, 10, -12, "MainCamera");
		sky.AddComponent<Camera> ();
		sky.AddComponent<AudioSource> ();
		// HeroCamera.Place finds this object by the MafiaCamera tag and sets its position and
		// rotation every frame.
		GameObject mafiaCamera = Obj ("MafiaCamera", null, 0, 1.5f, -2.5f, "MafiaCamera");
		Camera view = mafiaCamera.AddComponent<Camera> ();
		mafiaCamera.AddComponent<BoxCollider> ().enabled = false;
		mafiaCamera.AddComponent<Rigidbody> ().useGravity = false;

		// The heroine, her gun and the props her scripts look up.
		GameObject girl = Obj ("GirlModel", null, 0, 0, 0, "Enemy");
		girl.AddComponent<Animator> ();
		Body (girl, 0.4f, 1.8f);
		girl.AddComponent<NavMeshAgent> ();
		girl.AddComponent<AudioSource> ();
		Obj ("Grenade", girl.transform, 0.3f, 1.2f, 0.3f, "Grenade");
		Obj ("Head", girl.transform, 0, 1.6f, 0, "head");
		GameObject weapon = Obj ("Weapon", girl.transform, 0.2f, 1.2f, 0.4f, "weapon");
		// The tagged Weapon starts inactive.
		weapon.SetActive (false);
		GameObject gun = Obj ("Gun", girl.transform, 0.2f, 1.2f, 0.4f);
		FPSWeaponTrigger trigger = gun.AddComponent<FPSWeaponTrigger> ();
		trigger.ejectionPoint = Obj ("Ejection", gun.transform, 0.1f, 0.1f, 0).transform;
		trigger.shell = Engine.Prefab ("Shell");
		// The shell template carries DestroyShell, so each copy that Fire instantiates at the
		// ejection point removes itself.
		trigger.shell.AddComponent<DestroyShell> ();
		GameObject explosion = Engine.Prefab ("Explosion");
		explosion.AddComponent<GrenadeBlow> ();
		GameObject thrown = Box (Engine.Prefab ("ThrownGrenade"), 0.2f, true);
		thrown.GetComponent<Rigidbody> ().mass = 0.5f;

		ChangetoMilitary military = girl.AddComponent<ChangetoMilitary> ();
		// GUI rects count from the top-left, so on an 800x600 screen this fire area covers x 680
		// to 780 and y 486 to 582, at the bottom right.
		military.weaponFire = Touch (0.85f, 0.81f, 0.125f, 0.16f, "fireButton");
		military.GrenadeBlow = Touch (0.01f, 0.85f, 0.22f, 0.12f, "grenadeButton");
		military.touchScreen = Touch (0.85f, 0.81f, 0.125f, 0.16f, "fireButton");
		military.head2 = Obj ("Head2", girl.transform, 0, 1.6f, 0, "head2");
		military.grenadeBlow = explosion;
		military.grenade2 = thrown;
		military.weapon = weapon;
		military.reload = Obj ("Reload", gun.transform, 0, -0.1f, 0, "reload");
		military.reloadClip = Obj ("ReloadClip", girl.transform, 0.3f, 1, 0, "reloadClip");
		military.mafiaCamera = mafiaCamera;
		military.guiSkin = skin;
		military.grenadeTex = Tex ("grenade");
		military.grenadeBG = Tex ("grenadeBG");
		military.grenadeBar = Tex ("grenadeBar");
		military.pointer = Tex ("crosshair");
		military.fireButton = Tex ("fireButton");
		military.bloodPrefab = Engine.Prefab ("Blood");
		military.bulletHitGround = Engine.Prefab ("BulletHole");
		military.ak47 = Clip ("ak47");
		military.reloadSound = Clip ("reload");

		MovingPlayer moving = girl.AddComponent<MovingPlayer> ();
		moving.playerPoints = new[] { cover0, cover1 };
		// MovingPlayer gets the same TouchScreenVal object, not a copy, so both scripts share its
		// touching state and last position.
		moving.GrenadeBlow = military.GrenadeBlow;
		moving.guiSkin = skin;
		moving.insCamera = mafiaCamera;
		// In ThirdPerson, HeroCamera takes her rotation every frame whatever stopRotating says.
		girl.AddComponent<HeroCamera> ().camState = HeroCamera.CameraState.ThirdPerson;
		MovementScript movement = girl.AddComponent<MovementScript> ();
		movement.touchMove = Touch (0.02f, 0.6f, 0.15f, 0.25f, "movePad");
		movement.touchDragRotate = Touch (0.25f, 0.2f, 0.5f, 0.55f, "rotateArea");
		movement.guiSkin = skin;
		movement.whatThe = Clip ("whatThe");
		girl.AddComponent<MovePlayer> ();
		if (level == "Level5") {
			AirStrikeRandom random = girl.AddComponent<AirStrikeRandom> ();
			random.bomb = Box (Engine.Prefab ("AirBomb"), 1, true);
			random.guiSkin = skin;
			random.airStrikeSound = Clip ("airStrike");
		}
		AirStrike strike = girl.AddComponent<AirStrike> ();
		// AirStrike starts disabled; its three bombs wait inactive at x = -2, 4 and 10, 30 up and
		// 16 ahead.
		strike.enabled = false;
		strike.bombs = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			strike.bombs [i] = Box (Obj ("Bomb" + (i + 1), null, 6 * i - 2, 30, 16), 1, true);
			strike.bombs [i].SetActive (false);
		}
		strike.guiSkin = skin;
		strike.carpetBombing = Clip ("carpetBombing");
		if (level == "Level1")
			Obj ("AirStrikeTrigger", null, 8, 0, 1).AddComponent<DistanceAirStrike> ();

		// The HUD.
		MenuManager hud = Obj ("HUD").AddComponent<MenuManager> ();
		// Each listed MenuManager field is set by reflection to a texture named after that field.
		foreach (string field in new[] { "pauseDialogue", "levelCompleteDialogue", "gameOverDialogue", "pauseTex", "gameOverTex", "levelClearedTex", "healthbarBG", "healthBar", "healthBarBlue", "grenadeCount", "airStrike", "bulletBG", "bulletStrip1", "bulletStrip2", "girlProfile" })
			typeof(MenuManager).GetField (field).SetValue (hud, Tex (field));
		hud.guiStyle = new GUIStyle ();
		hud.guiSkin = skin;

		// The gangsters: four prefabs, two spawners and two already in place.
		GameObject[] gangsters = new GameObject[4];
		for (int i = 0; i < 4; i++)
			gangsters [i] = Gangster (i, view);
		Transform[] attack = new Transform[4];
		for (int i = 0; i < 4; i++)
			attack [i] = Obj ("AttackPoint" + i, null, new[] { 0, 8, -3, 11 } [i], 0, new[] { 15, 15, 14, 14 } [i]).transform;
		Transform[] newPoints = { Obj ("NewPoint0", null, 0, 0, -5).transform, Obj ("NewPoint1", null, 8, 0, -5).transform };
		for (int s = 0; s < 2; s++) {
			InstantiateEnemies spawner = Obj (s == 0 ? "Instantiate" : "InstantiatePoint2").AddComponent<InstantiateEnemies> ();
			// Only the first spawner starts enabled; both share the gangster templates and attack
			// points.
			spawner.enabled = s == 0;
			spawner.enemiesIns = gangsters;
			// Each spawner spawns at x = -6 and x = 14, 25 ahead.
			spawner.instPoints = new[] { Obj ("SpawnPoint" + s + "A", null, -6, 0, 25).transform, Obj ("SpawnPoint" + s + "B", null, 14, 0, 25).transform };
			spawner.enemyPoints = attack;
			spawner.playerNewPoints = newPoints;
			spawner.guiStyle = new GUIStyle ();
		}
		for (int i = 0; i < 2; i++) {
			// Copies of the first two templates stand at attack points 0 and 1, turned 180 degrees
			// to face -z, and are then given their point.
			var placed = (GameObject)UnityEngine.Object.Instantiate (gangsters [i], attack [i].position, Quaternion.Euler (0, 180, 0));
			placed.GetComponent<EnemeyAI> ().InstantiatedPoints (attack [i]);
		}
		// Levels also get the ad start-up, configuration and caller objects, without the test
		// buttons.
		AdObjects (false);
	}

	static GameObject Gangster (int index, Camera view)
	{
		GameObject gangster = Body (Engine.Prefab ("Gangster" + (index + 1)), 0.4f, 1.8f);
		// GrenadeBlow finds gangsters by this tag, then finds their HealthBar among the children.
		gangster.tag = "Gangster";
		gangster.AddComponent<Animator> ();
		EnemeyAI ai = gangster.AddComponent<EnemeyAI> ();
		GameObject gun = Obj ("GangsterGun", gangster.transform, 0.3f, 1.3f, 0.5f);
		gun.AddComponent<BoxCollider> ().enabled = false;
		Rigidbody gunBody = gun.AddComponent<Rigidbody> ();
		// The gun's collider is disabled and its body is kinematic without gravity, so it follows
		// the gangster and does not fall.
		gunBody.isKinematic = true;
		gunBody.useGravity = false;
		BulletFireScript fire = gun.AddComponent<BulletFireScript> ();
		fire.bulletPosition = Obj ("Muzzle", gun.transform, 0, 0, 0.5f);
		fire.muzzleFlare = Obj ("MuzzleFlare", gun.transform, 0, 0, 0.6f);
		fire.muzzleFlare.SetActive (false);
		fire.bulletSpeed = 50;
		fire.bulletLifeTime = 3;
		// Bullets are small boxes without gravity; CollisionBehavior holds the two effects.
		fire.bullet = Box (Engine.Prefab ("Bullet"), 0.1f, false);
		fire.bullet.AddComponent<CollisionBehavior> ().effects = new[] { Engine.Prefab ("BloodSplash"), Engine.Prefab ("Sparks") };
		ai.gun = gun;
		GameObject bar = Obj ("HealthBar", gangster.transform, 0, 2.2f, 0);
		bar.AddComponent<HealthBar> ();
		bar.AddComponent<GUITexture> ();
		// Gangster1 and Gangster2 get a health follower, and the other two get a head marker drawn
		// through the player's camera.
		if (index < 2) {
			bar.AddComponent<health> ().target = gangster.transform;
		} else {
			DrawTextureOnHead marker = bar.AddComponent<DrawTextureOnHead> ();
			marker.target = gangster.transform;
			marker.myCam = view;
		}
		return gangster;
	}
}
