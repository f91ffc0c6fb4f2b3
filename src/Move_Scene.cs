/*
 * On trigger entry, loads the named scene and deactivates this trigger object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Move_Scene : MonoBehaviour
{
	public string level;

	private void OnTriggerEnter(Collider other)
	{
		SceneManager.LoadScene(level);
		gameObject.SetActive(false);
	}
}
