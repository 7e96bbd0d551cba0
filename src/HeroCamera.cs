using UnityEngine;

/// <summary>
/// Moves the player's camera (tagged MafiaCamera) behind her: desDist back and heroHeight above her
/// feet, looking the way she faces. ChangetoMilitary and MovingPlayer lerp the two distances.
/// </summary>
public class HeroCamera : MonoBehaviour
{

	public enum CameraState
	{
		Orbit,
		ThirdPerson
	}

	public CameraState camState;
	public float heroHeight;
	public float desDist;
	/// <summary>
	/// While set, the orbiting camera keeps its heading instead of turning with her.
	/// </summary>
	public static bool stopRotating;
	/// <summary>
	/// Offset of the aiming point from her centre line, so the aim ray clears her own body.
	/// </summary>
	public Vector3 shoulder = new Vector3 (0.5f, 0.2f, 0);
	/// <summary>
	/// How far ahead of her the camera looks, so from the shoulder the screen centre still falls on
	/// her line of fire.
	/// </summary>
	public float aimDistance = 15;
	private Transform mafiaCamera;
	private Quaternion heading = Quaternion.identity;
	private Vector3 camPoint;

	private void Update ()
	{

		if (camState == CameraState.ThirdPerson || !stopRotating) {

			heading = transform.rotation;
		}

		Place ();
		// ChangeCamPoint holds the shoulder point for one frame; the fire control calls it again
		// every frame it is held.
		camPoint = Vector3.zero;
	}

	/// <summary>
	/// Moves the camera point to her shoulder for aiming.
	/// </summary>
	public void ChangeCamPoint ()
	{

		camPoint = shoulder;
	}

	/// <summary>
	/// Puts the camera behind her, so the screen centre is where she aims.
	/// </summary>
	public void ThirdPerson ()
	{

		heading = transform.rotation;
		Place ();
	}

	private void Place ()
	{

		if (mafiaCamera == null) {

			mafiaCamera = GameObject.FindGameObjectWithTag ("MafiaCamera").transform;
		}

		Vector3 pivot = transform.position + Vector3.up * heroHeight;
		mafiaCamera.position = pivot + heading * (camPoint - Vector3.forward * desDist);
		mafiaCamera.rotation = Quaternion.LookRotation (pivot + heading * Vector3.forward * aimDistance - mafiaCamera.position);
	}
}
