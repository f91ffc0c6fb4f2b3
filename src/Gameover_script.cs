/*
 * A per-frame state machine that fades the nameplate in, fades the black cover out, speeds up the
 * teeth UV scroll in two steps, then shows END and loads the menu. t rises by a fixed step each
 * frame and is reset to 0 between phases, so the timing depends on the frame rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Gameover_script : MonoBehaviour {

    public GameObject black;
    public GameObject nameplate;
    public GameObject Teeth;
    public GameObject END;
    int phase = 0;
    // Timer var
    private float t = 0.0f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if(phase == 0){
            nameplate.GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.clear, Color.white, t);
            // Color.Lerp clamps t at 1, so the nameplate is fully white after 100 frames and then
            // holds for 100 more until t reaches 2.
            if (t < 2f)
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
            black.GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.clear, t);
            if (t < 1f)
            {
                t += 0.003f;
            }
            else
            {
                t = 0.0f;
                phase = 2;
            }
        }
        else if(phase == 2){

            // t is exactly 0 only on the first frame of the phase, so the rate is set once.
            if (t == 0f){

                Teeth.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2(0, 50);
            }
            if (t < 1f)
            {
                t += 0.01f;
            }
            else
            {
                t = 0.0f;
                phase = 3;
            }
        }
        else if(phase == 3){

            if(t == 0f){
            Teeth.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2(0, 200);
            }
            if (t < 1f)
            {
                t += 0.01f;
            }
            else
            {
                nameplate.SetActive(false);
                END.SetActive(true);
                SceneManager.LoadScene("menu");
            }
        }
    }
}
