/*
 * On a collision, spawns a two-second effect at the other collider's transform and then destroys
 * this object. Hitting an "Enemy"-tagged collider uses effects[0] and takes a level-based amount
 * off MenuManager.playerHealth. Any other hit uses effects[1], so effects must hold at least two
 * entries.
 */
using UnityEngine;

public class CollisionBehavior : MonoBehaviour {

	public GameObject[] effects;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other) {
		if (other.collider.tag == "Enemy") {
				GameObject effect = Instantiate(effects[0], other.collider.transform.position, other.collider.transform.rotation) as GameObject;
			Destroy (effect, 2.0f);
			// Damage grows with the level: 4, 8, 12, 16 and then 24 for Level5. Any other scene
			// name takes no health.
			if(Application.loadedLevelName == "Level1"){
				MenuManager.playerHealth -= 4;
			}
			if(Application.loadedLevelName == "Level2"){
				MenuManager.playerHealth -= 8;
			}
			if(Application.loadedLevelName == "Level3"){
				MenuManager.playerHealth -= 12;
			}
			if(Application.loadedLevelName == "Level4"){
				MenuManager.playerHealth -= 16;
			}
			if(Application.loadedLevelName == "Level5"){
				MenuManager.playerHealth -= 24;
			}
				Destroy(gameObject);
	}
		else{
			GameObject effect = Instantiate(effects[1], other.collider.transform.position, other.collider.transform.rotation) as GameObject;
			Destroy (effect, 2.0f);
			Destroy(gameObject);
		}
}

}
