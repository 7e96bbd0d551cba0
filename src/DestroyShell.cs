using UnityEngine;

public class DestroyShell : MonoBehaviour {

	// Use this for initialization
	void Start () {
			// Removes the shell two seconds after spawning, even without a hit.
			Destroy (gameObject, 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
