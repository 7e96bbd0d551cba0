using UnityEngine;

/// <summary>
/// The player's gun. Each shot that hits ejects a shell, which removes itself (DestroyShell).
/// </summary>
public class FPSWeaponTrigger : MonoBehaviour
{

	public GameObject shell;
	public Transform ejectionPoint;

	public void Fire ()
	{

		Instantiate (shell, ejectionPoint.position, ejectionPoint.rotation);
	}
}
