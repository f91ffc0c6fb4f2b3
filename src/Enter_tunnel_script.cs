/*
 * On trigger entry, forces the player prone with crouching disabled, activates a wall, deactivates
 * the kill object and destroys itself.
 */
using UnityEngine;

public class Enter_tunnel_script : MonoBehaviour
{
	public GameObject v_tar;

	public GameObject kill;

	public GameObject wall;

	private void OnTriggerEnter(Collider other)
	{
		v_tar.GetComponent<FPSRigidBodyWalker>().prone = true;
		v_tar.GetComponent<FPSRigidBodyWalker>().allowCrouch = false;
		wall.SetActive(true);
		kill.SetActive(false);
		Object.Destroy(gameObject);
	}
}
