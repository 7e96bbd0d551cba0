using UnityEngine;

public class health : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Viewport coordinates run 0 to 1 across the screen; they become this object's position.
		Vector3 pos = Camera.main.WorldToViewportPoint (target.position);
		transform.position = pos;

	}
}
