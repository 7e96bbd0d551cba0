/*
 * Runs a Unity third-person character's combat: firing from a touch button, charging and throwing
 * grenades, crouching, reloading after 30 shots, and dying. Update reads input each frame and
 * moves shared fields such as lerpShoot, stopShooting, reloadTime and throwNow, which OnGUI also
 * reads and writes. Delayed Invoke calls (LaunchIt, ShootingAnim, ShootHim, ClipActive,
 * StartFiring) clear those flags later, so each action plays out across several frames and timers.
 * The HeroCamera distance and height are eased each frame toward aim values or idle values. The
 * public static fields hold the ammo count and the weapon-button switches where other scripts can
 * reach them.
 */
using UnityEngine;

public class ChangetoMilitary : MonoBehaviour
{

	private Animator anim;
	private FPSWeaponTrigger gun;
	/// <summary>
	/// Aim blend, starting at -1 (idle) and eased toward 1 while fire is held. Above 0.8 counts as
	/// aimed: shots are allowed, the crosshair is drawn and crouching is blocked.
	/// </summary>
	private float lerpShoot;
	private float timer;
	private bool checkBullet;
	private HeroCamera hero;
	public TouchScreenVal weaponFire;
	public TouchScreenVal GrenadeBlow;
	/// <summary>
	/// Set true in Start and cleared by Military only in Level16 and Level28.
	/// </summary>
	public static bool stopFiring;
	public GameObject	  head;
	public GameObject head2;
	private Transform updatePosition;
	private bool crouch;
	private GameObject grenade;
	public GameObject grenadeBlow;
	private GameObject grenadeLaunch;
	public Texture grenadeTex;
	public Texture grenadeBG;
	public Texture grenadeBar;
	/// <summary>
	/// Width of the charge bar as a fraction of screen width, taken as speedGrenade / 6666. The
	/// 1000 cap therefore gives about 0.15.
	/// </summary>
	private float grenadeFloatBar;
	public GameObject weapon;
	public GUISkin guiSkin;
	private float iniheight;
	private float inidist;
	private float finalheight;
	private float finaldist;
	public GameObject mafiaCamera;
	public Texture pointer;
	private RaycastHit hit;
	private Vector3 updateposition;
	public static bool drawWeaponFire;
	public static bool level24DrawWeapon;
	[HideInInspector]
	private Quaternion updaterotation;
	private GameObject policeCar;
	private GameObject policeCar2;
	public GameObject bloodPrefab;
	public TouchScreenVal touchScreen;
	/// <summary>
	/// Allows one throw per charge. It is cleared on release and set again by ShootingAnim 2 s
	/// later.
	/// </summary>
	private bool oneTimeThrow;
	/// <summary>
	/// While true, the firing block in Update is skipped. Grenade and crouch actions set it, and
	/// ShootingAnim clears it.
	/// </summary>
	private bool stopShooting;
	public GameObject grenade2;
	/// <summary>
	/// Throw force. It starts at 500, is eased toward 1200 while charging and clamped at 1000, then
	/// reset to 500 after launch and when the bar drains.
	/// </summary>
	private float speedGrenade;
	private int counter;
	private GrenadeBlow grenadeBlowScript;
	/// <summary>
	/// True from the 30th shot until StartFiring runs. It blocks firing, grenades and crouching.
	/// </summary>
	private bool reloadTime;
	private int bulletFiring;
	public GameObject reload;
	public GameObject reloadClip;
	public Texture fireButton;
	private bool oneTimeReload;
	public GameObject bulletHitGround;
	public AudioClip ak47;
	[HideInInspector]
	private bool audioAk;
	public AudioClip reloadSound;
	/// <summary>
	/// Rounds left, kept as 30 minus bulletFiring.
	/// </summary>
	public static float bulletNumber;
	private bool throwBomb;
	/// <summary>
	/// Set on a touch release. OnGUI then drains the charge bar and, once it falls below 0.01, sets
	/// throwNow again.
	/// </summary>
	private bool getKeyB;
	private bool throwNow;
	private bool oneTimeStarter;
	private bool onTouchPress;
	private bool touchRelease;
	/// <summary>
	/// Set only by the on-screen crouch button. While true, the grenade UI is hidden.
	/// </summary>
	private bool crouchDown;

	private void Start ()
	{

		crouchDown = false;
		onTouchPress = true;
		touchRelease = true;
		oneTimeStarter = true;
		getKeyB = false;
		throwNow = true;
		throwBomb = true;
		crouch = true;
		reloadTime = false;
		oneTimeReload = true;
		audioAk = true;
		bulletFiring = 0;
		reloadClip.SetActive (false);

		grenade = GameObject.FindGameObjectWithTag ("Grenade");
		grenadeBlowScript = FindObjectOfType (typeof(GrenadeBlow)) as GrenadeBlow;
		// FindGameObjectWithTag only finds active objects, so the grenade must be active in the
		// scene until this lookup has run.
		grenade.SetActive (false);
		hero = FindObjectOfType (typeof(HeroCamera)) as HeroCamera;
		oneTimeThrow = true;
		stopShooting = false;
		speedGrenade = 500;

		hero.heroHeight = 1.5f;
		hero.desDist = 1.3f;

		drawWeaponFire = false;
		level24DrawWeapon = false;

		inidist = 2.5f;
		// head2's local pose is saved here so that Military can copy it onto head.
		updateposition = head2.transform.localPosition;
		updaterotation = head2.transform.localRotation;

		anim = GetComponent<Animator> ();
		head = GameObject.FindGameObjectWithTag ("head");
		gun = FindObjectOfType (typeof(FPSWeaponTrigger)) as FPSWeaponTrigger;
		// Read after heroHeight is set to 1.5, so releasing fire eases height back to 1.5.
		// Distance eases to inidist, which is 2.5, not the starting 1.3.
		iniheight = hero.heroHeight;
		lerpShoot = -1;
		timer = 0;
		checkBullet = true;
		finalheight = 1.2f;
		finaldist = 0.1f;
		stopFiring = true;
		anim.SetFloat ("WeaponsTransition", -1);
	}

	private void Awake ()
	{

		// Awake runs before Start, while bulletFiring is still 0, so the count starts at 30.
		bulletNumber = 30 - bulletFiring;
	}

	private void EnableAudio ()
	{

		audioAk = true;
	}

	/// <summary>
	/// Runs 0.6 s after a throw is released. It hides the held grenade and spawns grenade2 at its
	/// position, pushed forward by the charged force, for example 1000 at full charge.
	/// </summary>
	private void LaunchIt ()
	{

		grenade.SetActive (false);
		grenadeLaunch = Instantiate (grenade2, grenade.transform.position, transform.rotation) as GameObject;
		grenadeLaunch.GetComponent<Rigidbody> ().AddForce (transform.forward * speedGrenade);
		// BlowIt reads grenadeLaunch, which is destroyed at the same 1.5 s mark. Changing either
		// delay changes whether the explosion spawns from a live object.
		Invoke ("BlowIt", 1.5f);
		Destroy (grenadeLaunch, 1.5f);
		speedGrenade = 500f;
	}

	private void BlowIt ()
	{

		Instantiate (grenadeBlow, grenadeLaunch.transform.position, grenadeLaunch.transform.rotation);
	}

	/// <summary>
	/// Runs 2 s after a reload begins. It ends the reload and sets oneTimeReload again for the next
	/// clip.
	/// </summary>
	private void StartFiring ()
	{

		anim.SetFloat ("Speed", -1);
		gameObject.GetComponent<MovingPlayer> ().enabled = true;

		if (Application.loadedLevelName == "Level5") {

			gameObject.GetComponent<AirStrikeRandom> ().enabled = true;
		}

		anim.SetBool ("Reload", false);
		reloadTime = false;
		oneTimeReload = true;
	}

	/// <summary>
	/// Runs 1 s into a reload and swaps which clip object is visible.
	/// </summary>
	private void ClipActive ()
	{

		reload.SetActive (true);
		reloadClip.SetActive (false);
	}

	private void GameOver ()
	{

		MenuManager.gameOver = true;
	}

	private void Update ()
	{

		// This repeats every frame while health stays at or below zero, queuing another GameOver
		// call each time. Each call sets the same flag.
		if (MenuManager.playerHealth <= 0) {

			Debug.Log ("PlayerHealthDown");
			gameObject.GetComponent<HeroCamera> ().enabled = false;
			gameObject.GetComponent<MovementScript> ().enabled = false;
			// The camera gets a collider and gravity so it drops with the dying character.
			mafiaCamera.GetComponent<BoxCollider> ().enabled = true;
			mafiaCamera.GetComponent<Rigidbody> ().useGravity = true;
			anim.SetBool ("Shooting", false);
			anim.SetBool ("Die", true);
			Invoke ("GameOver", 3f);
		}

		if (MenuManager.playerHealth > 0 && PlayerPrefs.GetInt ("GrenadeCount") > 0 && throwNow) {

			if (Input.GetKey (KeyCode.G)) {

				getKeyB = false;

				if (!reloadTime) {

					stopShooting = true;
					// Eases toward 1200 but is clamped at 1000. At 60 fps the factor is about
					// 0.0167, so the first step from 500 reaches about 511.7.
					speedGrenade = Mathf.Lerp (speedGrenade, 1200f, Time.smoothDeltaTime * 1f);
					grenadeFloatBar = speedGrenade / 6666f;
					Debug.Log (grenadeFloatBar);

					if (speedGrenade >= 1000) {

						speedGrenade = 1000f;
					}
				}
			}

			else if (Input.GetKeyUp (KeyCode.G)) {

				// GetKey is false on the release frame, so this branch is reached then.
				// oneTimeThrow blocks a second throw until ShootingAnim restores it 2 s later.
				if (!reloadTime) {

					stopShooting = true;

					if (oneTimeThrow) {

						PlayerPrefs.SetInt ("GrenadeCount", PlayerPrefs.GetInt ("GrenadeCount") - 1);
						Debug.Log ("keyCodeG Presed");
						anim.ForceStateNormalizedTime (0);
						anim.SetFloat ("Speed", 1);
						anim.SetFloat ("Crouch", 1);
						grenade.SetActive (true);
						Invoke ("LaunchIt", 0.6f);
						getKeyB = true;
						throwNow = false;
						Invoke ("ShootingAnim", 2f);
						oneTimeThrow = false;
					}
				}
			}
		}

		// Crouch toggling is allowed only when the character is alive, not reloading and not
		// aimed.
		if (MenuManager.playerHealth > 0 && !reloadTime && lerpShoot < 0.8f) {

			if (Input.GetKeyDown (KeyCode.C)) {

				Debug.Log ("KecodeC");
				// A value of true means standing. Switching to false crouches and drops the
				// collider, and stopShooting stays set until the character stands again. Switching
				// back to true lets ShootingAnim re-enable firing after 1 s.
				crouch = !crouch;
				stopShooting = true;
				anim.ForceStateNormalizedTime (0);

				if (!crouch) {

					anim.SetFloat ("Speed", 1);
					anim.SetFloat ("Crouch", -1f);
					gameObject.GetComponent<CapsuleCollider> ().enabled = false;
				} else {

					Invoke ("ShootingAnim", 1f);
					anim.SetFloat ("Crouch", 0);
					gameObject.GetComponent<CapsuleCollider> ().enabled = true;
				}
			}
		}

		if (MenuManager.playerHealth > 0 && stopShooting == false) {

			if (reloadTime == false) {
			
				// While held, lerpShoot eases toward 1 at six times smoothDeltaTime. The camera
				// moves in toward distance 0.1 and height 1.2.
				if (weaponFire.OnTouchPress ()) {

					touchRelease = false;
					throwBomb = false;
					hero.ChangeCamPoint ();

					lerpShoot = Mathf.Lerp (lerpShoot, 1, Time.smoothDeltaTime * 6f);
					hero.desDist = Mathf.Lerp (hero.desDist, finaldist, Time.deltaTime * 2f);
					hero.heroHeight = Mathf.Lerp (hero.heroHeight, finalheight, Time.deltaTime * 2f);
					hero.ThirdPerson ();
					anim.SetBool ("Shooting", true);
					anim.SetFloat ("ShootingStates", lerpShoot);
				}

				else if (weaponFire.OnTouchRelease ()) {

					touchRelease = true;
				}

				// touchRelease stays true until the next press, so this easing back to idle runs
				// on every frame that fire is not held.
				if (touchRelease) {

					gameObject.GetComponent<MovingPlayer> ().enabled = true;

					if (Application.loadedLevelName == "Level5") {

						gameObject.GetComponent<AirStrikeRandom> ().enabled = true;
					}

					throwBomb = true;
					gameObject.GetComponent<AudioSource> ().Stop ();
					CancelInvoke ("EnableAudio");
					audioAk = true;
					lerpShoot = Mathf.Lerp (lerpShoot, -1, Time.smoothDeltaTime * 6f);
					hero.desDist = Mathf.Lerp (hero.desDist, inidist, Time.deltaTime * 2f);
					hero.heroHeight = Mathf.Lerp (hero.heroHeight, iniheight, Time.deltaTime * 2f);
					anim.SetBool ("Shooting", false);
					hero.ThirdPerson ();
				}

				// Shooting happens only once the aim blend has passed 0.8, and movement is turned
				// off while aimed.
				if (lerpShoot > 0.8f) {

					gameObject.GetComponent<MovingPlayer> ().enabled = false;

					if (Application.loadedLevelName == "Level5") {

						gameObject.GetComponent<AirStrikeRandom> ().enabled = false;
					}

					// checkBullet limits fire to at most one shot every 0.3 s, through ShootHim.
					// It is cleared after each shot, whether or not the ray hits a collider.
					if (checkBullet) {

						Invoke ("ShootHim", 0.3f);

						if (audioAk == true) {

							gameObject.GetComponent<AudioSource> ().PlayOneShot (ak47, 1f);
							audioAk = false;
							Invoke ("EnableAudio", 7f);
						}

						// Shots 1 to 29 leave 29 down to 1 rounds. The 30th raises the count to
						// 30, which resets it to 0, shows 30 and starts the reload.
						bulletFiring++;

						if (bulletFiring > 29) {

							bulletFiring = 0;
							bulletNumber = 30;
							touchRelease = true;
							reloadTime = true;
						} else {

							bulletNumber = 30 - bulletFiring;
						}

						// The ray is cast from the screen centre for up to 1000 units, matching
						// the crosshair drawn by OnGUI.
						if (Physics.Raycast (mafiaCamera.GetComponent<Camera> ().ScreenPointToRay (new Vector3 (Screen.width / 2, Screen.height / 2)), out hit, 1000)) {

							Debug.Log (hit.collider.name);

							// Damage applies only to colliders tagged Gangster whose child
							// HealthBar has not set stopHitting.
							if (hit.collider.tag == "Gangster") {

								if (hit.collider.gameObject.GetComponentInChildren<HealthBar> ().stopHitting == false) {

									hit.collider.gameObject.GetComponentInChildren<HealthBar> ().HealthReduce ();
								}
							}
					
							// Fire runs only when the ray hits some collider.
							gun.Fire ();
						}

						checkBullet = false;
					}
				}
			} else {

				// Runs every frame during a reload. oneTimeReload limits the clip, animation and
				// timer setup to the first of these frames.
				throwBomb = false;
				gameObject.GetComponent<AudioSource> ().Stop ();
				CancelInvoke ("EnableAudio");
				audioAk = true;

				if (oneTimeReload) {

					reloadClip.SetActive (true);
					gameObject.GetComponent<MovingPlayer> ().enabled = false;

					if (Application.loadedLevelName == "Level5") {
				
						gameObject.GetComponent<AirStrikeRandom> ().enabled = false;
					}

					reload.SetActive (false);
					anim.SetBool ("Reload", true);
					Invoke ("ClipActive", 1f);
					Invoke ("StartFiring", 2f);
					oneTimeReload = false;
				}
			}
		}
	}

	private void OnGUI ()
	{

		// The fire button texture is drawn every frame in the bottom-right corner.
		GUI.DrawTexture (new Rect (Screen.width * 0.85f, Screen.height * 0.81f, Screen.width * 0.125f, Screen.height * 0.16f), fireButton);

		// The crouch/stand button is shown only when MovingPlayer.distance is at most 1, the
		// character is alive, not reloading and not aimed.
		if (gameObject.GetComponent<MovingPlayer> ().distance <= 1 && MenuManager.playerHealth > 0 && !reloadTime && lerpShoot < 0.8f) {

			if (crouch) {

				// The skin needs at least two custom styles: index 0 is the crouch button and
				// index 1 is the stand button.
				GUIStyle guicrouch = guiSkin.customStyles [0];

				if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.85f, Screen.width * 0.1f, Screen.height * 0.15f), string.Empty, guicrouch)) {

					crouch = !crouch;
					stopShooting = true;
					anim.ForceStateNormalizedTime (0);
					crouchDown = true;
					anim.SetFloat ("Speed", 1);
					anim.SetFloat ("Crouch", -1f);
					// Unlike the C key, the button also stops MovingPlayer while crouched.
					gameObject.GetComponent<MovingPlayer> ().enabled = false;
					gameObject.GetComponent<CapsuleCollider> ().enabled = false;
				}
			} else {

				GUIStyle guistand = guiSkin.customStyles [1];

				if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.85f, Screen.width * 0.1f, Screen.height * 0.15f), string.Empty, guistand)) {

					crouch = !crouch;
					crouchDown = false;
					stopShooting = true;
					anim.ForceStateNormalizedTime (0);
					gameObject.GetComponent<MovingPlayer> ().enabled = true;
					Invoke ("ShootingAnim", 1f);
					anim.SetFloat ("Crouch", 0);
					gameObject.GetComponent<CapsuleCollider> ().enabled = true;
				}
			}
		}


		if (gameObject.GetComponent<MovingPlayer> ().distance <= 1) {

			GrenadeBlow.Draw ();
		}

		// The grenade UI appears only when the character is alive, not firing, not crouched by the
		// button and not reloading.
		if (MenuManager.playerHealth > 0 && throwBomb == true && crouchDown == false && reloadTime == false) {

			GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.85f, Screen.width * 0.22f, Screen.height * 0.12f), grenadeBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.03f, Screen.height * 0.87f, Screen.width * 0.04f, Screen.height * 0.08f), grenadeTex);

			if (PlayerPrefs.GetInt ("GrenadeCount") > 0 && throwNow) {

				if (GrenadeBlow.OnTouchPress ()) {

					getKeyB = false;

					if (reloadTime == false) {
		
						stopShooting = true;
						// The touch charge eases at 0.6 times smoothDeltaTime, slower than the
						// keyboard's 1.0, with the same 1000 cap.
						speedGrenade = Mathf.Lerp (speedGrenade, 1200f, Time.smoothDeltaTime * 0.6f);
						grenadeFloatBar = speedGrenade / 6666f;
						GUI.DrawTexture (new Rect (Screen.width * 0.0715f, Screen.height * 0.939f, Screen.width * grenadeFloatBar, Screen.height * 0.02f), grenadeBar);
		
						if (speedGrenade >= 1000) {
			
							speedGrenade = 1000f;
						}
					}
				}

				else if (GrenadeBlow.OnTouchRelease () && reloadTime == false) {

					// Drain starts on any release here, even when oneTimeThrow blocks the throw
					// itself.
					getKeyB = true;

					if (oneTimeThrow) {

						PlayerPrefs.SetInt ("GrenadeCount", PlayerPrefs.GetInt ("GrenadeCount") - 1);
						Debug.Log ("keyCodeG Presed");
						anim.ForceStateNormalizedTime (0);
						anim.SetFloat ("Speed", 1);
						anim.SetFloat ("Crouch", 1);
						grenade.SetActive (true);
						Invoke ("LaunchIt", 0.6f);
						Invoke ("ShootingAnim", 2f);
						throwNow = false;
						oneTimeThrow = false;
					}

		
					stopShooting = true;
				}
			}
		}

		if (getKeyB) {

			// The bar shrinks by roughly exp(-0.1) per second. From a full 0.15 it takes about 27
			// s to fall below 0.01 and allow another throw.
			grenadeFloatBar = Mathf.Lerp (grenadeFloatBar, 0, Time.smoothDeltaTime * 0.1f);
			GUI.DrawTexture (new Rect (Screen.width * 0.0715f, Screen.height * 0.939f, Screen.width * grenadeFloatBar, Screen.height * 0.02f), grenadeBar);

			if (grenadeFloatBar < 0.01f) {
		
				getKeyB = false;
				throwNow = true;
				speedGrenade = 500f;
			}
		}

		weaponFire.Draw ();

		// In Level24 the extra draw depends on level24DrawWeapon. In other levels it depends on
		// drawWeaponFire, which Military sets.
		if (Application.loadedLevelName == "Level24") {

			if (level24DrawWeapon) {

				weaponFire.Draw ();
			}
		}


		else if (drawWeaponFire == true) {

			weaponFire.Draw ();
		}

		if (lerpShoot > 0.8f) {
			
			// The crosshair appears only once aimed, near the centre where the shot ray is cast.
			GUI.DrawTexture (new Rect (Screen.width * 0.488f, Screen.height / 2f, Screen.width * 0.025f, Screen.height * 0.03f), pointer);
		}
	}

	/// <summary>
	/// Ends a grenade throw or a stand-up. It re-enables firing and throwing and returns the
	/// animator to idle values.
	/// </summary>
	private void ShootingAnim ()
	{

		stopShooting = false;
		oneTimeThrow = true;
		anim.SetFloat ("Speed", -1);
		anim.SetFloat ("Crouch", 0);
	}

	private void ShootHim ()
	{

		checkBullet = true;
	}

	/// <summary>
	/// Switches the character to armed mode. It shows the weapon, resets the camera to its starting
	/// height and distance, copies head2's saved pose onto head and initialises touch input. It
	/// uses anim and the pose saved in Start, so Start must have run first.
	/// </summary>
	public void Military ()
	{
		
		drawWeaponFire = true;
		hero = FindObjectOfType (typeof(HeroCamera)) as HeroCamera;
		hero.heroHeight = 1.5f;
		hero.desDist = 1.3f;

		if (Application.loadedLevelName == "Level16" || Application.loadedLevelName == "Level28") {

			stopFiring = false;
		}

		anim.SetBool ("Shooting", true);
		anim.SetFloat ("ShootingStates", -1);
		weapon.SetActive (true);
		head.transform.localPosition = updateposition;
		head.transform.localRotation = updaterotation;
		touchScreen.Initial ();
	}
}
