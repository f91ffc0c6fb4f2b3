/*
 * On any trigger entry, shows the target object and hides this trigger object.
 */
using UnityEngine;

public class Act_on_trig : MonoBehaviour
{
	public GameObject v_tar;

	private void OnTriggerEnter(Collider other)
	{
		v_tar.SetActive(true);
		gameObject.SetActive(false);
	}
}
