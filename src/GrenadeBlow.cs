using UnityEngine;

/// <summary>
/// The grenade's explosion: at Start every gangster within radius is hit until it dies, and the
/// explosion removes itself a few seconds later.
/// </summary>
public class GrenadeBlow : MonoBehaviour
{

	public float radius = 5;
	public float lifeTime = 3;

	private void Start ()
	{

		foreach (GameObject gangster in GameObject.FindGameObjectsWithTag ("Gangster")) {

			HealthBar healthBar = gangster.GetComponentInChildren<HealthBar> ();

			if (Vector3.Distance (gangster.transform.position, transform.position) <= radius) {

				while (!healthBar.stopHitting) {

					healthBar.HealthReduce ();
				}
			}
		}

		Destroy (gameObject, lifeTime);
	}
}
