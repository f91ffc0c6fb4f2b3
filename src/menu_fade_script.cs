/*
 * Runs an intro sequence in fixed steps. targets[0] fades in and out, then targets[1], then
 * targets[6] and the red targets[7] together, then targets[2] fades in and targets[3] fades up
 * over it, and finally targets[8] is shown. Alongside this, an ambient track activates targets[4]
 * and ramps the volume of targets[5] from 0 to 0.5. The array needs at least nine entries:
 * RawImages at 0 to 3 and 6, an Image at 7 and an AudioSource on 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_fade_script : MonoBehaviour {

 [SerializeField]
    private float t;
    private float t2;

    private float phase;
    private float amb;
	
	public GameObject[] targets;
	
	public void FixedUpdate(){

        if(phase == 0f){
            targets[0].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.white, t);
            // t runs to 1.5 in steps of 0.008, about 188 steps. Lerp clamps at 1, so the image is
            // fully white after 125 steps and then holds.
            if (t < 1.5)
            {
            t += 0.008f;
            }
            else
            {
            t = 0.0f;
            phase = 1f;
            }
        }
       else if(phase ==1f){
            targets[0].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.white, Color.black, t);
            if (t < 1.5)
            {
                t += 0.008f;
            }
            else
            {
                t = 0.0f;
                phase = 2f;
            }
        }


        // This is a separate if, not an else if, so phase 2 starts in the same step in which phase
        // 1 ends; the same holds for phases 4 and 6.
        if(phase == 2f){
        targets[0].SetActive(false);
        targets[1].SetActive(true);
        targets[1].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.white, t);
            if (t < 1.7)
            {
                t += 0.01f;
            }
            else
            {
                t = 0.0f;
                phase = 3f;
            }
        }
       else if(phase ==3f){
            targets[1].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.white, Color.black, t);
            if (t < 1.5)
            {
                t += 0.008f;
            }
            else
            {
                t = 0.0f;
                phase = 4f;
            }
        }

        if(phase == 4f){
        targets[1].SetActive(false);
        targets[6].SetActive(true);
        targets[7].SetActive(true);
        targets[6].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.white, t);
        targets[7].GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.black, Color.red, t);
            // t running to 4 gives about 500 steps: 125 to reach full color and about 375 holding
            // it.
            if (t < 4)
            {
                t += 0.008f;
            }
            else
            {
                t = 0.0f;
                phase = 5f;
            }
        }
       else if(phase ==5f){
            targets[6].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.white, Color.black, t);
        targets[7].GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.red, Color.black, t);
            if (t < 1.5)
            {
                t += 0.008f;
            }
            else
            {
                t = 0.0f;
                phase = 6f;
            }
        }



        if(phase == 6f){
        targets[6].SetActive(false);
        targets[7].SetActive(false);
        targets[2].SetActive(true);
        targets[2].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.black, Color.white, t);
            if (t < 1f)
            {
                t += 0.008f;
            }
            else
            {
                t = 0.0f;
                phase = 7f;
            }
        }
       else if(phase == 7f){
        targets[3].SetActive(true);
        targets[3].GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.clear, Color.white, t);
            if (t < 1.5)
            {
                t += 0.008f;
            }
            else
            {
                t = 0.0f;
                phase = 8f;
                // Phase 8 matches no branch, so the sequence stops here with targets[2],
                // targets[3] and targets[8] shown.
                targets[8].SetActive(true);
            }
        }

        if(amb == 0f){
        targets[4].SetActive(true);

        targets[5].GetComponent<AudioSource>().volume = Mathf.Lerp(0.0f, 0.5f, t2);

            if (t2 < 1)
            {
                // At 0.0001 per step the ramp takes 10000 steps, about 200 seconds at Unity's
                // default fixed step of 0.02 s.
                t2 += 0.0001f;
            }
            else
            {
                t2 = 0.0f;
                amb = 1f;
            }
        }

        
	}
}
