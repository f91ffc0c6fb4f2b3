/*
 * Once something has stayed in the trigger long enough, lowers snd1 to 0.2 and turns on snd2.
 * After a second count, it sets snd1 back to 0.5 and switches off snd2 and this object.
 */
using UnityEngine;

public class radio_script : MonoBehaviour {

	// Use this for initialization
	public GameObject snd1;
    public GameObject snd2;
    private float hold;
    private int stage;
    void Start () {
        hold = 0.0f;
        stage = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(stage == 1){
        snd1.GetComponent<AudioSource>().volume = 0.2f;
        snd2.SetActive(true);
        stage = 2;
		}
		
		else if(stage == 2){
            if( hold < 13f){
		    hold +=0.005f;
            }
            else{

                //Stop playing specific audio source
                stage = 3;
                snd1.GetComponent<AudioSource>().volume = 0.5f;
                snd2.SetActive(false);
                gameObject.SetActive(false);
		    
            }
        }
	}
	
    void OnTriggerStay(){
		
		if (stage == 0){
		// hold grows by 0.005 per call, which takes about 8000 calls, and it is not reset when the
		// other collider leaves.
		if(hold < 40f){
		hold +=0.005f;
		}
		else if(hold >40f){
		stage = 1;
		hold = 0f;
		}
		}
    }
}
