using UnityEngine;

/// <summary>
/// A gangster's health. Each hit takes damage off; at 0 the gangster dies once and takes no more
/// hits.
/// </summary>
public class HealthBar : MonoBehaviour
{

	public float health = 100;
	public float damage = 25;
	public bool stopHitting;

	public void HealthReduce ()
	{

		health -= damage;

		if (health <= 0 && !stopHitting) {

			stopHitting = true;
			GetComponentInParent<EnemeyAI> ().Dead ();
		}
	}
}
