/*
 * Fades the black cover to clear, then loads menu. t climbs to 5 in steps of 0.01 per frame, so
 * the cover is clear after 100 frames and stays clear for 400 more.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class pizza_script : MonoBehaviour {
 
    public GameObject black;
   
    int phase = 0;
    // Timer var
    private float t = 0.0f;
     
    // Update is called once per frame
    void Update () {
 
        if(phase == 0){
            black.GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.clear, t);
            if (t < 5f)
            {
                t += 0.01f;
            }
            else
            {
                t = 0.0f;
                phase = 1;
            }
 
        }
        else if(phase == 1){
                SceneManager.LoadScene("menu");
        }
    }
}
