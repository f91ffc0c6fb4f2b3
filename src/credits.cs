/*
 * Picks the background and music from ending_control.ending and scrolls this object down one unit
 * per second since the scene loaded. It returns to splash after 108 seconds or when Escape is
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class credits : MonoBehaviour {


    private Vector3 startPosition;
 
    private float time_var;

    public GameObject background;

    public Texture end2;
    public Texture end3;
	public Texture end4;
public AudioClip music;

    private int ending;

    private static int round = 0;
 
    void Start () {
        ending = ending_control.ending;
		  Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        startPosition = transform.position;

        time_var = Time.timeSinceLevelLoad;

        // round is private and never changed in this class, so Score is saved as 0.
        PlayerPrefs.SetInt("Score", round);
        

        // Ending 0, or any value outside 1 to 3, leaves the background texture as set in the
        // scene.
        if(ending == 1){
            background.GetComponent<RawImage>().texture = end2;
        }
        else if (ending == 2){
            background.GetComponent<RawImage>().texture = end3;
        }
        else if (ending ==3){
            gameObject.GetComponent<AudioSource>().clip = music;
            gameObject.GetComponent<AudioSource>().Play();
            background.GetComponent<RawImage>().texture = end4;
        }
     
   }
 
    void Update () {
        if( Input.GetKeyDown( KeyCode.Escape )){
            SceneManager.LoadScene("splash");
        }

        time_var = Time.timeSinceLevelLoad;
        transform.position = new Vector3(transform.position.x, startPosition.y - time_var, transform.position.z);

        if (time_var >= 108){
            SceneManager.LoadScene("splash");
        }
    }
}
