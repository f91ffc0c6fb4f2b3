/*
 * On start, targets 60 fps, restores the normal time scale, and frees and shows the cursor.
 */
using UnityEngine;

public class Menu_Run : MonoBehaviour {

	// Use this for initialization
	void Start () {
            Application.targetFrameRate = 60;
            Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
