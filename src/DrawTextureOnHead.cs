/*
 * Shows the GUITexture only while the target is far enough in front of the camera, and keeps it
 * placed over the target.
 */
using UnityEngine;

public class DrawTextureOnHead : MonoBehaviour {

	public Transform target;
	public Camera myCam;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void  Update () {
		// The target's camera-space z must exceed 2 units, so targets behind or very near the
		// camera are hidden.
		if(myCam.transform.InverseTransformPoint(target.position).z - 2 > 0) {
			gameObject.GetComponent <GUITexture>().enabled = true; 
		} else {
			gameObject.GetComponent <GUITexture>().enabled = false; 
		}
		Vector3 viewPos = myCam.WorldToViewportPoint (target.transform.position);
		transform.position = viewPos + Vector3.forward * 2000;	
	}
}
