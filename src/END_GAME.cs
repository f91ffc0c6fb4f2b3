/*
 * On trigger entry, frees and shows the cursor, then loads the credits scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class END_GAME : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		SceneManager.LoadScene("credits");
	}
}
