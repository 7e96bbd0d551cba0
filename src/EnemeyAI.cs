/*
 * Walks an enemy to its attack point and then faces the "Enemy"-tagged object and stops moving. It
 * picks one of two animation sets at random. When Dead is called, the gun drops with physics. A
 * respawn is then scheduled through an InstantiateEnemies spawner, and the enemy is destroyed. The
 * static counterScripts chooses which spawner runs.
 */
using UnityEngine;

public class EnemeyAI : MonoBehaviour {

	public Transform[] attackPoints;
	int randomPoints;
	bool takeCover;
	bool startFiring;
	GameObject mafia;
	float distance;
	Animator anim;
	int randomAnimations;
	bool idlePlay;
	public GameObject gun;
	InstantiateEnemies insEnemy;
	int counterDead;
	float enemiesRecovery;
	public static int counterScripts;
	float distanceCheck;
	public bool instantiateEnemy;
	[HideInInspector] public GUIStyle guiStyle;
	int Check;
	
	// Use this for initialization
	void Start () {

		Check = 0;

		// The int overload gives 1, 2 or 3, which is the stopping distance from the attack point.
		distanceCheck = Random.Range (1, 4);

			if(Application.loadedLevelName == "Level4"){
				instantiateEnemy = false;
			}
			else{
				instantiateEnemy = true;
			}
		
		counterDead = 0;

		mafia = GameObject.FindGameObjectWithTag ("Enemy");

		 insEnemy = FindObjectOfType(typeof(InstantiateEnemies)) as InstantiateEnemies;

		anim = GetComponent<Animator> ();

		idlePlay = false;

		randomAnimations = Random.Range(10, 20);

		// Values 10–14 choose set 0 and values 15–19 choose set 1, so each set is about equally
		// likely.
		if (randomAnimations < 15) {
			randomAnimations = 0;
		} else {
			randomAnimations = 1;		
		}
	}

	void Awake () {
		// Each instance's Awake resets the shared counter, so it starts at 0 whenever enemies
		// load.
		counterScripts = 0; 
	}

	// Update is called once per frame
	void Update () {

		// This is re-rolled every frame to an int from 300 to 999. Dead uses whatever value the
		// last frame left.
		enemiesRecovery = Random.Range (300, 1000);

		if (MenuManager.playerHealth <= 0 && !idlePlay) {
			GetComponentInChildren<BulletFireScript>().enabled = false;
				}

		if (!idlePlay) {

			distance = Vector3.Distance(transform.position, attackPoints[0].position);

				// While farther than distanceCheck, the enemy turns toward the point and moves at
				// 6 units per second. Otherwise it freezes its rigidbody and faces the target.
				if (distance > distanceCheck) {
						anim.SetBool(randomAnimations == 0 ? "StartAttack" : "StartAttack2", true);
						transform.Translate(0, 0, Time.smoothDeltaTime * 6);
						transform.LookAt(attackPoints[0].position);

				} else {
					if(randomAnimations == 0)
						anim.SetBool("StartAttack", false);
					else
						anim.SetBool("StartAttack2", false);
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						
					transform.LookAt(mafia.transform.position);
						startFiring = true;
					
				}
				
		}
	}

	void OnGUI () {
	}

	void InstantiateEnemy () {
		Debug.Log ("Here");
		// A counter of 0 uses the "Instantiate" spawner and 1 uses "InstantiatePoint2". Any other
		// value spawns nothing.
		if(counterScripts == 0){
			GameObject.Find ("Instantiate").GetComponent<InstantiateEnemies>().InstantiateCharacters();
		}
		else if(counterScripts == 1){
			GameObject.Find ("InstantiatePoint2").GetComponent<InstantiateEnemies>().InstantiateCharacters();
		}
	}

	void RemoveCollider () {
		GetComponent<CapsuleCollider> ().enabled = false;
	}

	public void Dead () {
		idlePlay = true;
		// For example, 600 gives a 3-second delay. The respawn fires at 3 s, and the object is
		// destroyed at 5 s, after the Invoke has run.
		enemiesRecovery = enemiesRecovery / 200;
		gun.GetComponent<BulletFireScript> ().enabled = false;
		gun.transform.parent = null;
		Destroy (gun, 2);
		gun.GetComponent<BoxCollider> ().enabled = true;
		gun.GetComponent<Rigidbody> ().useGravity = true;
		gun.GetComponent<Rigidbody> ().isKinematic = false;
		Invoke ("RemoveCollider", 2);
		if (randomAnimations == 0){
			anim.SetBool ("Death", true);
		}
		else {
			anim.SetBool ("Death2", true);
		}

		Invoke ("InstantiateEnemy", enemiesRecovery);
		Destroy (gameObject, enemiesRecovery + 2);
		Debug.Log ("Here");
	}

	public void InstantiatedPoints (Transform enemyPoint) {

		// Replaces the points with a single entry, the spawn-assigned target.
		attackPoints = new Transform[1];
		attackPoints [0] = enemyPoint;
	}
}
