/*
 * Over fixed steps, fades targets from black to white and back, then loads menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_fade2 : MonoBehaviour {

    [SerializeField]
    private float t;
    private float phase;

	public GameObject targets;

public void FixedUpdate(){

        if(phase == 0f){
            targets.GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.white, t);
            // t runs to 3 in steps of 0.005, which is 600 steps. Lerp clamps at 1, so white is
            // reached after 200 steps and held for 400.
            if (t < 3.0f)
            {
            t += 0.005f;
            }
            else
            {
            t = 0.0f;
            phase = 1f;
            }
        }
       else if(phase ==1f){
            targets.GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.white, Color.black, t);
            // This phase takes 75 steps, and the image is black after 50.
            if (t < 1.5)
            {
                t += 0.02f;
            }
            else
            {
                t = 0.0f;
                phase = 2f;
            }
        }
        else if(phase ==2f){
            SceneManager.LoadScene("menu");
        }
        }
}
