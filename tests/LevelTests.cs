// Jobs 10-27 and 32 of shared/jobs.md: play in the level scenes.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Looked up again on every read, so it follows the GirlModel of whichever scene is loaded now,
	/// even after a reload.
	/// </summary>
	static Transform Girl { get { return Obj ("GirlModel").transform; } }

	/// <summary>Holds a touch on the fire button until the test lets go.</summary>
	static void Aim ()
	{
		// The touch sits at 0.9 of the width and 0.11 of the height in pixels. mouseHeld stays
		// true across frames until a test sets it false.
		Input.mousePosition = new Vector3 (0.9f * UnityEngine.Screen.width, 0.11f * UnityEngine.Screen.height, 0);
		Input.mouseHeld = true;
	}

	/// <summary>
	/// Takes the last draw of the texture in the last OnGUI pass. Last throws if that texture was
	/// not drawn, which fails the test.
	/// </summary>
	static float Width (string texture) { return GUI.screen.Last (d => d.what == texture).rect.width; }

	[Fact]
	public void Job10_HudFiguresFollowPlay ()
	{
		Start ("Level1", "wait 0.5");
		Assert.Contains ("(5)", Screen);
		Assert.Contains ("(3)", Screen);
		Assert.Contains ("(30-30)", Screen);
		Do ("wait 3");
		// After 3 s under gangster fire, the drawn health bar must be narrower than 0.121 of the
		// screen width.
		Assert.True (Width ("healthBar") < 0.121f * UnityEngine.Screen.width);
		Aim ();
		Do ("wait 0.6");
		Input.mouseHeld = false;
		// Holding G for 0.5 s throws a grenade, so the label that read (5) must read (4). The
		// shots above must also have moved the (n-30) label off (30-30).
		Do ("wait 0.1", "hold G 0.5", "wait 0.1");
		Assert.Contains ("(4)", Screen);
		Assert.Contains (Screen, s => s.StartsWith ("(") && s.EndsWith ("-30)") && s != "(30-30)");
	}

	[Fact]
	public void Job11_PauseFreezesRaisesAdResumesRestartsAndGoesHome ()
	{
		Start ("Level1", "wait 0.5", "key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Get<ChangetoMilitary> ("GirlModel").enabled);
		Assert.Contains ("pauseDialogue", Screen);
		Assert.Contains ("Show Heyzap interstitial", Log);
		// This tap resumes play: timeScale goes back to 1 and the pause dialogue is no longer
		// drawn.
		Do ("tap 0.25 0.83", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.DoesNotContain ("pauseDialogue", Screen);
		Do ("tap 0.94 0.05", "tap 0.7 0.83");
		// Split minus one counts occurrences: two loads of Level1, one from Start and one from the
		// restart tapped just before.
		Assert.Equal (2, Log.Split ("scene Level1").Length - 1);
		Do ("wait 0.1", "key Escape", "tap 0.5 0.83");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job12_LevelClearedUnlocksAndLoadsNext ()
	{
		Start ("Level1", "wait 0.5");
		// The loop is capped at 60 rounds of one second, so a level that never clears fails the
		// asserts instead of hanging.
		for (int i = 0; i < 60 && !MenuManager.levelCleared; i++) {
			KillGangsters ();
			Do ("wait 1");
		}
		Assert.Contains ("levelCompleteDialogue", Screen);
		Assert.Contains ("Show Unity Video AD", Log);
		Do ("tap 0.25 0.83");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2lock"));
		Assert.Equal ("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void Job13_GameOverDialogRestartAndHome ()
	{
		Start ("Level1", "wait 0.5");
		// With health zeroed, the Die flag must be set by 2.9 s, but the game-over dialogue may
		// only appear after 3.1 s.
		MenuManager.playerHealth = 0;
		Do ("wait 2.9");
		Assert.True (Get<Animator> ("GirlModel").GetBool ("Die"));
		Assert.DoesNotContain ("gameOverDialogue", Screen);
		Do ("wait 0.2");
		Assert.Contains ("gameOverDialogue", Screen);
		Assert.Contains ("Show Chartboost interstitial", Log);
		Do ("tap 0.25 0.83", "wait 0.5");
		// Restart puts health back at 1000, so it is zeroed again to reach the dialogue and tap
		// home.
		Assert.Equal (1000, MenuManager.playerHealth);
		MenuManager.playerHealth = 0;
		Do ("wait 3.2", "tap 0.73 0.83");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job14_CoverMovementWalksOrbitsAndFacesTheGangster ()
	{
		// Pinned at cover for 20 s, she still walks off at rest.
		Start ("Level2", "wait 20", "tap 0.04 0.5", "wait 0.5");
		// While she walks between covers the camera orbits, and she must already be between x 0.5
		// and 7.
		Assert.Equal (HeroCamera.CameraState.Orbit, Get<HeroCamera> ("GirlModel").camState);
		Assert.True (Girl.position.x > 0.5f && Girl.position.x < 7);
		Do ("wait 4");
		Assert.True (Vector3.Distance (Girl.position, new Vector3 (8, 0, 0)) < 1);
		Assert.Equal (HeroCamera.CameraState.ThirdPerson, Get<HeroCamera> ("GirlModel").camState);
		// A dot product above 0.99 means she faces gangster 1 to within about 8 degrees.
		Assert.True (Vector3.Dot (Girl.forward, (Gangsters [1].transform.position - Girl.position).normalized) > 0.99f);
		// After 16 s more, key E must walk her back to within 1 of the origin.
		Do ("wait 16", "key E", "wait 4");
		Assert.True (Girl.position.magnitude < 1);
	}

	[Fact]
	public void Job15_CameraFollowsAndPullsInWhileAiming ()
	{
		Start ("Level2", "wait 2");
		Vector3 behind = Obj ("MafiaCamera").transform.position - Girl.position;
		// The precision of 1 compares to one decimal place: 2.5 behind her and 1.5 above.
		Assert.Equal (2.5f, -behind.z, 1);
		Assert.Equal (1.5f, behind.y, 1);
		Aim ();
		Do ("wait 2");
		Vector3 shoulder = Obj ("MafiaCamera").transform.position - Girl.position;
		// While aiming, the camera moves to her shoulder, with a z offset above -0.5 and an x
		// offset over 0.4.
		Assert.True (shoulder.z > -0.5f && shoulder.x > 0.4f);
		Assert.Contains ("crosshair", Screen);
		Input.mouseHeld = false;
		Do ("wait 1");
		Assert.DoesNotContain ("crosshair", Screen);
	}

	[Fact]
	public void Job16_FiringHitsTheGangsterEjectsShellsAndReloads ()
	{
		Start ("Level2", "wait 1");
		HealthBar target = Gangsters [0].GetComponentInChildren<HealthBar> ();
		bool shell = false, reload = false;
		Aim ();
		// A shot 0.3 s apart takes one round of thirty.
		for (int i = 0; i < 110; i++) {
			float before = ChangetoMilitary.bulletNumber;
			Do ("wait 0.1");
			// No 0.1 s step may take more than one round, which the 0.3 s spacing between shots
			// keeps true.
			Assert.True (before - ChangetoMilitary.bulletNumber <= 1);
			shell |= Obj ("Shell(Clone)") != null;
			reload |= Get<Animator> ("GirlModel").GetBool ("Reload") && Obj ("ReloadClip").activeSelf;
			// By step 8, 0.9 s in, at least one round must be spent and the target hurt.
			if (i == 8)
				Assert.True (ChangetoMilitary.bulletNumber < 30 && target.health < 100);
		}
		// The 110 steps give 11 s of firing. The |= flags record whether a shell or a reload was
		// seen at any step.
		Assert.True (target.stopHitting);
		Assert.True (shell);
		Assert.True (reload);
	}

	[Fact]
	public void Job17_CrouchTurnsHerColliderOffAndStandingBackOn ()
	{
		// Each tap toggles the crouch, and the capsule collider is off only while she crouches.
		Start ("Level2", "wait 1.5", "tap 0.7 0.9");
		Assert.False (Get<CapsuleCollider> ("GirlModel").enabled);
		Do ("wait 0.1", "tap 0.7 0.9");
		Assert.True (Get<CapsuleCollider> ("GirlModel").enabled);
		// Key C toggles the crouch the same way, and a stand label is drawn while she crouches.
		Do ("wait 1.5", "key C", "wait 0.1");
		Assert.False (Get<CapsuleCollider> ("GirlModel").enabled);
		Assert.Contains ("stand", Screen);
		Do ("key C");
		Assert.True (Get<CapsuleCollider> ("GirlModel").enabled);
	}

	[Fact]
	public void Job17_CrouchedSheKeepsToTheGroundAtCoverAndOnTheWay ()
	{
		// Level4 leaves her position free at cover; on Level2 she changes cover crouched.
		Start ("Level4", "wait 2", "key C", "wait 3");
		// The crouch must not move her off the origin by more than 0.01, and control stays
		// enabled.
		Assert.True (Girl.position.magnitude < 0.01f && Get<ChangetoMilitary> ("GirlModel").enabled);
		Start ("Level2", "wait 2", "key C", "wait 1", "key Q", "wait 5");
		// Key Q sends her to the next cover at (8, 0, 0), where she must arrive crouched to within
		// 0.01.
		Assert.True (Vector3.Distance (Girl.position, new Vector3 (8, 0, 0)) < 0.01f && Get<ChangetoMilitary> ("GirlModel").enabled);
		Do ("key C");
		Assert.True (Get<CapsuleCollider> ("GirlModel").enabled);
	}

	[Fact]
	public void Job18_GrenadeChargesThrowsAndKillsGangstersInReach ()
	{
		// A half charge lands short of the nearer gangster, but within reach.
		Start ("Level2", "wait 1", "hold G 0.5");
		// One grenade is spent at the throw, before it lands.
		Assert.Equal (4, PlayerPrefs.GetInt ("GrenadeCount"));
		Assert.False (Gangsters [0].GetComponentInChildren<HealthBar> ().stopHitting);
		Do ("wait 2.2");
		Assert.NotNull (Obj ("Explosion(Clone)"));
		Assert.True (Gangsters [0].GetComponentInChildren<HealthBar> ().stopHitting);
		// The explosion at 2.2 s must kill gangster 0 and leave gangster 1, which is farther off,
		// alive.
		Assert.False (Gangsters [1].GetComponentInChildren<HealthBar> ().stopHitting);
	}

	[Fact]
	public void Job19_DraggingOnTheRotateAreaTurnsHer ()
	{
		Start ("Level2", "wait 1.5", "drag 0.4 0.5 0.7 0.5 1");
		Assert.True (Girl.forward.x > 0.05f);
		Do ("drag 0.7 0.5 0.3 0.5 1");
		// Dragging right turns her towards +x. Dragging back past the start turns her towards -x.
		Assert.True (Girl.forward.x < 0);
	}

	[Fact]
	public void Job20_KeyboardTestControlWalksAndTurns ()
	{
		Start ("Level2", "wait 1.5");
		Input.held.Add (KeyCode.W);
		// A single frame with only W held must set Speed to 1. The held set is cleared between
		// keys so only one key is down at a time.
		Engine.Frame ();
		Assert.Equal (1, Get<Animator> ("GirlModel").GetFloat ("Speed"));
		Input.held.Clear ();
		Input.held.Add (KeyCode.D);
		Engine.Frame ();
		Assert.Equal (-1, Get<Animator> ("GirlModel").GetFloat ("Speed"));
		Input.held.Clear ();
		Do ("hold D 1");
		Assert.Equal (-1, Get<Animator> ("GirlModel").GetFloat ("Speed"));
		Assert.True (Girl.forward.x > 0.3f);
		Do ("hold A 2");
		Assert.True (Girl.forward.x < -0.3f);
	}

	[Fact]
	public void Job21_ArmedStateShowsWeaponResetsCameraRestoresHead ()
	{
		Start ("Level2", "wait 1");
		// The head is moved off first, so the asserts prove that Military() puts it back at y 1.6
		// and x 0, to three places.
		Obj ("Head").transform.localPosition = new Vector3 (1, 1, 1);
		Get<ChangetoMilitary> ("GirlModel").Military ();
		Assert.True (Obj ("Weapon").activeSelf);
		Assert.Equal (1.3f, Get<HeroCamera> ("GirlModel").desDist);
		Assert.Equal (1.5f, Get<HeroCamera> ("GirlModel").heroHeight);
		Assert.Equal (1.6f, Obj ("Head").transform.localPosition.y, 3);
		Assert.Equal (0, Obj ("Head").transform.localPosition.x, 3);
	}

	[Fact]
	public void Job22_DeadGangsterFallsDropsItsGunAndIsReplaced ()
	{
		Start ("Level1", "wait 0.5");
		// The gun is captured now because it is unparented when the gangster falls.
		GameObject dead = Gangsters [0], gun = dead.GetComponent<EnemeyAI> ().gun;
		var seen = new System.Collections.Generic.HashSet<GameObject> (Gangsters);
		dead.GetComponentInChildren<HealthBar> ().HealthReduce ();
		// One hit must not kill, so stopHitting is still false.
		Assert.False (dead.GetComponentInChildren<HealthBar> ().stopHitting);
		KillGangsters ();
		Do ("wait 0.5");
		// Either of the two death animations counts.
		Assert.True (dead.GetComponent<Animator> ().GetBool ("Death") || dead.GetComponent<Animator> ().GetBool ("Death2"));
		Assert.Null (gun.transform.parent);
		Assert.True (gun.transform.position.y < 1.2f);
		Do ("wait 7");
		// After 7 s more the body is gone from the scene, and a different gangster heads the tag
		// list.
		Assert.DoesNotContain (dead, Engine.SceneObjects ());
		GameObject fresh = Gangsters [0];
		Assert.NotEqual (dead, fresh);
		Do ("wait 4");
		Transform point = fresh.GetComponent<EnemeyAI> ().attackPoints [0];
		// The replacement must stand within 3.01 of its first attack point and face her to within
		// a cos of 0.99.
		Assert.True (Vector3.Distance (fresh.transform.position, point.position) <= 3.01f);
		Assert.True (Vector3.Dot (fresh.transform.forward, (Girl.position - fresh.transform.position).normalized) > 0.99f);
		// Forty rounds of killing, one second apart, collect every gangster that ever appears into
		// seen.
		for (int i = 0; i < 40; i++) {
			seen.UnionWith (Gangsters);
			KillGangsters ();
			Do ("wait 1");
		}
		// The two placed at the start, then five spawned.
		Assert.Equal (7, seen.Count);
		// One killed on its way stops where it fell.
		Start ("Level1", "wait 0.5");
		// Spawning directly and killing 0.3 s later catches one still walking, beyond z 18. Its z
		// must then stay put, to two places.
		Get<InstantiateEnemies> ("Instantiate").InstantiateCharacters ();
		Do ("wait 0.3");
		GameObject walker = Gangsters.First (g => g.transform.position.z > 18);
		KillGangsters ();
		Vector3 fell = walker.transform.position;
		Do ("wait 1");
		Assert.Equal (fell.z, walker.transform.position.z, 2);
	}

	[Fact]
	public void Job23_GangsterBulletsCostHealthAndShellsVanish ()
	{
		Start ("Level1", "wait 4");
		Assert.True (MenuManager.playerHealth < 1000);
		// On Level1 each bullet costs 4, so the health lost must be a multiple of 4.
		Assert.Equal (0, (1000 - MenuManager.playerHealth) % 4);
		Get<FPSWeaponTrigger> ("Gun").Fire ();
		// The shell from this shot must exist at 1.9 s and be gone by 2.1 s.
		Do ("wait 1.9");
		Assert.NotNull (Obj ("Shell(Clone)"));
		Do ("wait 0.2");
		Assert.Null (Obj ("Shell(Clone)"));
	}

	[Fact]
	public void Job24_IntroAirStrikeFreezesPlayAndDropsThreeBombs ()
	{
		Start ("Level1", "wait 1", "key Q", "wait 6");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("airStrike", Screen);
		// Tapping the centre dismisses the air-strike prompt: play resumes and AirStrikes reads 2.
		// The bombs only show 2.1 s later.
		Do ("tap 0.5 0.5");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("AirStrikes"));
		Assert.False (Obj ("Bomb1").activeSelf);
		Do ("wait 2.1");
		Assert.True (Obj ("Bomb1").activeSelf && Obj ("Bomb2").activeSelf && Obj ("Bomb3").activeSelf);
	}

	[Fact]
	public void Job25_Level5AirStrikeSpendsOneAndDropsTwoBombs ()
	{
		Start ("Level5", "wait 1", "key J", "wait 1.8");
		Assert.Equal (2, PlayerPrefs.GetInt ("AirStrikes"));
		Assert.DoesNotContain (Engine.SceneObjects (), go => go.name == "AirBomb(Clone)");
		// The tap spends one strike, 2 to 1, and four AirBomb clones appear.
		Do ("wait 0.3", "tap 0.43 0.93", "wait 2.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("AirStrikes"));
		Assert.Equal (4, Engine.SceneObjects ().Count (go => go.name == "AirBomb(Clone)"));
		PlayerPrefs.SetInt ("AirStrikes", 0);
		// With AirStrikes forced to 0, a new request must spend nothing and add no bombs, so the
		// count stays 4.
		Do ("key J", "tap 0.43 0.93", "wait 2.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("AirStrikes"));
		Assert.Equal (4, Engine.SceneObjects ().Count (go => go.name == "AirBomb(Clone)"));
	}

	[Fact]
	public void Job26_HeadMarkersFollowTargetsAndHideBehindTheCamera ()
	{
		Start ("Level1", "wait 0.5");
		Transform marker = Gangsters [0].GetComponentInChildren<HealthBar> ().transform;
		// The marker's x must equal the gangster's viewport x to three places.
		Assert.Equal (Camera.main.WorldToViewportPoint (Gangsters [0].transform.position).x, marker.position.x, 3);
		GameObject prefab = Get<InstantiateEnemies> ("Instantiate").enemiesIns [2];
		var ahead = (GameObject)Object.Instantiate (prefab, new Vector3 (0, 0, 10), Quaternion.identity);
		Do ("wait 0.1");
		Assert.True (ahead.GetComponentInChildren<GUITexture> ().enabled);
		// Moving the new gangster from z 10 to z -10 must disable its marker's GUITexture.
		ahead.transform.position = new Vector3 (0, 0, -10);
		Do ("wait 0.1");
		Assert.False (ahead.GetComponentInChildren<GUITexture> ().enabled);
	}

	[Fact]
	public void Job27_SmokePointDriftsByRandomVecPerSecond ()
	{
		var point = new PigeonCoopToolkit.Effects.Trails.SmokeTrailPoint { RandomVec = new Vector3 (2, 4, 0) };
		point.Update (0.5f);
		// Update(0.5) with a RandomVec of (2, 4, 0) must move the point by half of it, to (1, 2,
		// 0). The strings are compared, so small float differences below ToString's rounding are
		// ignored.
		Assert.Equal (new Vector3 (1, 2, 0).ToString (), point.Position.ToString ());
	}

	[Fact]
	public void Job32_ProgressCarriesOverToTheNextStart ()
	{
		string directory = System.IO.Directory.CreateTempSubdirectory ().FullName;
		// Both runs share one working directory, so the grenade thrown in the first run leaves the
		// second starting at (4).
		Assert.Contains ("label (5)", Run ("Level1", "screen\nhold G 0.5\nwait 3\n", null, directory));
		Assert.Contains ("label (4)", Run ("Level1", "screen\n", null, directory));
	}
}
