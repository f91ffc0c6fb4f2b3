/*
 * On trigger entry, starts the player's light flicker, then destroys this trigger.
 */
using UnityEngine;

public class Light_Glitch_trigger : MonoBehaviour
{
	public GameObject Player_obj;

	private void OnTriggerEnter(Collider other)
	{
		Player_obj.GetComponent<My_FPS>().Flicker();
		Object.Destroy(gameObject);
	}
}
