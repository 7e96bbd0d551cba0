using UnityEngine;

public class DistanceAirStrike : MonoBehaviour {
	
	GameObject player;
	bool oneTime;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("GirlModel");
		oneTime = true;
	}

	void AirStrike(){
		player.GetComponent<AirStrike> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (transform.position, player.transform.position);
		// Fires once: within 2 units, enables the player's AirStrike three seconds later.
		if(oneTime && distance < 2){
			Invoke ("AirStrike", 3);
			oneTime = false;
		}
	}
}
