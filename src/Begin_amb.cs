/*
 * On any trigger entry, activates the ambience object and destroys this trigger.
 */
using UnityEngine;

public class Begin_amb : MonoBehaviour
{
	public GameObject AMB_var;

	private void OnTriggerEnter(Collider other)
	{
		AMB_var.SetActive(true);
		Object.Destroy(gameObject);
	}
}
