/*
 * A hit volume that hides itself on touching an NPC-tagged collider, or 0.1 seconds after Enabled
 * stamps the time.
 */
using UnityEngine;

public class Hit_script : MonoBehaviour
{
	private float Cooldown;

	[SerializeField]
	public int Weapon_Damage = 30;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "NPC")
		{
			Debug.Log("Got em");
			gameObject.SetActive(false);
		}
	}

	private void Update()
	{
		if (Cooldown + 0.1 <= Time.time)
		{
			gameObject.SetActive(false);
		}
	}

	public void Enabled()
	{
		Cooldown = Time.time;
	}
}
