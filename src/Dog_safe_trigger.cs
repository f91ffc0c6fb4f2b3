/*
 * On trigger entry, zeros both Dog_trigger timers, making any pending timed steps fire
 * immediately.
 */
using UnityEngine;

public class Dog_safe_trigger : MonoBehaviour
{
	public GameObject v_tar;

	private void OnTriggerEnter(Collider other)
	{
		v_tar.GetComponent<Dog_trigger>().Cooldown = 0f;
		v_tar.GetComponent<Dog_trigger>().Cooldown2 = 0f;
	}
}
