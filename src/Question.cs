/*
 * On start, sets the time scale to 0, turns on the main camera's blur, and shows the red overlay
 * and feld1 over the still, blurred scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Question : MonoBehaviour {

    [SerializeField]
    InputField nameInputField;
    public GameObject Red_over;
    public GameObject feld1;

    public string stringy1 = "What do you offer?";
	// Use this for initialization
	void Start () {

        Time.timeScale = 0;
        Camera.main.GetComponent<BlurOptimized>().enabled = true;
        Red_over.SetActive(true);
        feld1.SetActive(true);
	}
	
}
