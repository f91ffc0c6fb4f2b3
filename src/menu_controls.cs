/*
 * buchaDicks plays the click sound, then loads scene for selection 0 or quits for selection 2;
 * other values only play the click. Unlike Menu_selection, it leaves the time scale unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_controls : MonoBehaviour {

    [SerializeField]
    private AudioClip[] Whistle_snd;

    [SerializeField]
    public AudioClip[] Menu_snd;

    public float selection;

    public GameObject click_snd;
    
    public void buchaDicks() {

            click_snd.GetComponent<AudioSource>().Play();

            if (selection == 0f){
            SceneManager.LoadScene("scene");
            }
            else if (selection == 2f){
                Application.Quit();
            }
    }
    
}
