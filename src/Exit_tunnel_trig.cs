/*
 * Reverses the tunnel entry on trigger: clears prone, re-enables crouching, activates a wall, then
 * destroys itself.
 */
using UnityEngine;

public class Exit_tunnel_trig : MonoBehaviour
{
	public GameObject v_tar;

	public GameObject wall;

	private void OnTriggerEnter(Collider other)
	{
		v_tar.GetComponent<FPSRigidBodyWalker>().prone = false;
		v_tar.GetComponent<FPSRigidBodyWalker>().allowCrouch = true;
		wall.SetActive(true);
		Object.Destroy(gameObject);
	}
}
