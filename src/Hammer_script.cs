/*
 * On a left click, at most once per second, activates the hit trigger and starts its short active
 * window.
 */
using UnityEngine;

public class Hammer_script : MonoBehaviour
{
	private float Cooldown;

	[SerializeField]
	public GameObject Trigger;

	private void Update()
	{
		if (Cooldown <= Time.time && Input.GetMouseButtonDown(0))
		{
			Cooldown = Time.time + 1f;
			Debug.Log("Attack!");
			Trigger.SetActive(true);
			Trigger.GetComponent<Hit_script>().Enabled();
		}
	}
}
