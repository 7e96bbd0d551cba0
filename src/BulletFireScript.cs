using UnityEngine;
/// <summary>
/// Script for Bullet firing.  This script handles the physics movement of the bullet and 
/// applies force after instatitation
/// </summary>
public class BulletFireScript : MonoBehaviour {

	/// <summary>
	/// The bullet.
	/// </summary>
	public GameObject bullet;
	/// <summary>
	/// The bullet position.
	/// </summary>
	public GameObject bulletPosition;
	/// <summary>
	/// The speed of the bullet.
	/// </summary>
	public int bulletSpeed;
	/// <summary>
	/// The bullet life time.
	/// </summary>
	public float bulletLifeTime;

	/// <summary>
	/// The bullet start position.
	/// </summary>
	private float bulletStartPosition;
	/// <summary>
	/// if set to <c>true</c> cause damage.
	/// </summary>
	private bool causeDamage;

	/// <summary>
	/// The camera shifter.
	/// </summary>
	private GameObject cameraShifter;
	/// <summary>
	/// The game play manager.
	/// </summary>
	private GameObject gamePlayManager;
	
	/// <summary>
	/// The player damage.
	/// </summary>
	public int playerDamage;

	/// <summary>
	/// The muzzle flare.
	/// </summary>
	public GameObject muzzleFlare;

	/// <summary>
	/// The random firing.
	/// </summary>
	private float randomFiring;

	/// <summary>
	/// Use this for initialization.
	/// </summary>
	void Start () {
		cameraShifter = GameObject.FindGameObjectWithTag("MafiaCamera");
		// The int Random.Range gives 100 to 199, so the delay is 1.00 to 1.99 seconds. This one
		// value is both the first delay and the repeat interval, which keeps enemies from firing
		// in step.
		randomFiring = Random.Range(100 , 200);
		randomFiring = randomFiring/100f;
		InvokeRepeating("BulletFire", randomFiring, randomFiring);
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () {
		// Firing stops for good once MenuManager.playerHealth reaches 0, since nothing restarts
		// the InvokeRepeating.
		if(MenuManager.playerHealth <= 0f){
			CancelInvoke("BulletFire");
		}
	}
	
	/// <summary>
	///  Stop the gun flare.
	/// </summary>
	void StopFlare(){
		muzzleFlare.SetActive(false);
	}
	
	/// <summary>
	/// Bullet fire function.
	/// </summary>
	public void BulletFire(){
		RaycastHit hit;

		// The ray reaches up to 200 units from the muzzle. A hit is only logged.
		if(Physics.Raycast (bulletPosition.transform.position, transform.forward, out hit, 200f)){
			if(hit.collider.tag == "MafiaCamera" || hit.collider.tag == "Enemy"){
				Debug.Log ("health Reduced");
			}
		}

		GameObject bulletClone = (GameObject) Instantiate (bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		muzzleFlare.SetActive(true);

		// The muzzle flare stays visible for 0.1 seconds.
		Invoke ("StopFlare",0.1f);
		Vector3 dir;
		
		// When GirlModel exists, the aim is 1 unit above its position; otherwise the aim is
		// cameraShifter.
		if(GameObject.Find("GirlModel") != null){
			causeDamage = true;
			dir = (GameObject.Find ("GirlModel").transform.position + new Vector3 (0f, 1f, 0f) - bulletClone.transform.position);
		}else{
			causeDamage = false;
			dir = (cameraShifter.transform.position - bulletClone.transform.position);
		}
		// The int Random.Range(0, 3) yields only 0, 1 or 2.
		int rand = Random.Range(0, 3);
		// Animate the bullets shot by hero in different styles
		switch(rand){
		case 0:
			dir.x -= 0.5f;
			break;
			
		case 1:
			dir.y -= 0.5f;
			break;
			
		case 2:
			dir.y += 0.55f;
			if(causeDamage){
			}
			break;
				
		default:
			Debug.Log ("Oops");
			break;
		}
		
		// dir is not normalized, so the force grows with distance. For example, a target 10 units
		// away with bulletSpeed 50 gives a force of magnitude 500.
		bulletClone.GetComponent<Rigidbody>().AddForce (dir * bulletSpeed);
		// The clone is removed after bulletLifeTime seconds whether or not it hit anything.
		Destroy (bulletClone.gameObject, bulletLifeTime);
	}
}
