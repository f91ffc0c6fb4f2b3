/*
 * On trigger entry, swaps ambience instantly: activates the second object, deactivates the first
 * and destroys itself.
 */
using UnityEngine;

public class Cross_fade_sudden : MonoBehaviour
{
	public GameObject AMB_1b_var;

	public GameObject AMB_2b_var;

	private void OnTriggerEnter(Collider other)
	{
		AMB_2b_var.SetActive(true);
		AMB_1b_var.SetActive(false);
		Object.Destroy(gameObject);
	}
}
