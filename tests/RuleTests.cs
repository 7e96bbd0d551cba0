// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void GangsterBulletDamageGoesByLevelAndIsNoneOutsideTheLevels ()
	{
		string[] scenes = { "Level1", "Level2", "Level3", "Level4", "Level5", "Ads" };
		// The damage per scene lines up with scenes by index, and the Ads scene takes none.
		int[] damage = { 4, 8, 12, 16, 24, 0 };
		for (int i = 0; i < scenes.Length; i++) {
			Start (scenes [i], "wait 0.05");
			// Health is set to 100 after Start so each scene's damage shows as a plain difference.
			MenuManager.playerHealth = 100;
			var target = new GameObject ("Target") { tag = "Enemy" };
			target.transform.position = new Vector3 (50, 5, 50);
			target.AddComponent<BoxCollider> ();
			var bullet = new GameObject ("Bullet");
			// The bullet starts inside the Enemy-tagged target, with gravity off, so they collide
			// in the first frame.
			bullet.transform.position = target.transform.position;
			bullet.AddComponent<Rigidbody> ().useGravity = false;
			bullet.AddComponent<BoxCollider> ();
			bullet.AddComponent<CollisionBehavior> ().effects = new[] { new GameObject ("Blood"), new GameObject ("Sparks") };
			Engine.Frame ();
			Assert.Equal (100 - damage [i], MenuManager.playerHealth);
			// By the second frame the bullet must be gone from the scene.
			Engine.Frame ();
			Assert.DoesNotContain (bullet, Engine.SceneObjects ());
		}
	}

	[Fact]
	public void AdFallsBackAlongItsChainAndZeroShowsNone ()
	{
		Start ("Ads", "wait 0.1", "tap 0.1 0.9", "wait 0.05");
		Assert.Contains ("Heyzap video shown", Log);
		Assert.DoesNotContain ("Unity Ads video shown", Log);
		// The second tap on the same button must log the other video network's ad as shown.
		Do ("tap 0.1 0.9", "wait 0.05");
		Assert.Contains ("Unity Ads video shown", Log);
		// An onPause value of "0" means no ad: the count of shown lines stays the same and Pause
		// is cleared.
		PlayerPrefs.SetString ("onPause", "0");
		PlayerPrefs.SetInt ("Pause", 1);
		int shown = Log.Split ("shown").Length;
		Do ("wait 0.1");
		Assert.Contains ("No ad here", Log);
		Assert.Equal (shown, Log.Split ("shown").Length);
		Assert.Equal (0, PlayerPrefs.GetInt ("Pause"));
	}

	[Fact]
	public void FailedConfigurationRequestKeepsTheDefaults ()
	{
		// With no server configured the request fails, and the defaults stay: onLoad 1 and
		// onLevelClear 5.
		Start ("Ads", "wait 0.1");
		Assert.Contains ("Connection Failed!", Log);
		Assert.Contains ("WWW Error: ", Log);
		Assert.Equal ("1", PlayerPrefs.GetString ("onLoad"));
		Assert.Equal ("5", PlayerPrefs.GetString ("onLevelClear"));
	}

	[Fact]
	public void LaterLevelsClearOnlyAfterTheSecondWaveAndLevel5HasNoNext ()
	{
		Start ("Level5", "wait 0.5");
		Transform cover0 = Obj ("CoverPoint0").transform;
		// The loop runs until InstantiatePoint2 is enabled for the second wave, capped at 60
		// rounds.
		for (int i = 0; i < 60 && Get<InstantiateEnemies> ("InstantiatePoint2").enabled == false; i++) {
			KillGangsters ();
			Do ("wait 1");
		}
		Assert.False (MenuManager.levelCleared);
		Assert.Equal (3, Gangsters.Length);
		// The second wave must bring three gangsters and move CoverPoint0 to z -5 without clearing
		// the level.
		Assert.Equal (-5, cover0.position.z);
		for (int i = 0; i < 60 && !MenuManager.levelCleared; i++) {
			KillGangsters ();
			Do ("wait 1");
		}
		Assert.True (MenuManager.levelCleared);
		Assert.Contains ("levelCompleteDialogue", Screen);
		// Level5 has no next level, so no next button is drawn.
		Assert.DoesNotContain ("next", Screen);
	}

	[Fact]
	public void HerShotsTurnedEitherWayNeverHitHerself ()
	{
		Start ("Level1", "wait 3", "hold A 0.6", "touch 0.91 0.89 1");
		// She fires after turning left with A, and again after turning right with D. A log line
		// ending in "] GirlModel" would mean a shot hit her.
		Assert.DoesNotContain ("] GirlModel\n", Log);
		Start ("Level1", "wait 3", "hold D 1.1", "touch 0.91 0.89 3");
		Assert.DoesNotContain ("] GirlModel\n", Log);
		Assert.Contains ("] Gangster2(Clone)\n", Log);
	}
}
