/*
 * Entering the trigger adds one to the shared Whistle_var, shows Dicks, and disables the collider
 * so it fires only once. FixedUpdate then counts stage from 1 to 5 in steps of 0.007, about 572
 * steps, before hiding both objects.
 */
using UnityEngine;

public class TUT_trig1 : MonoBehaviour {
		
	public float stage;
    public static int Whistle_var;

    public GameObject Dicks;


    void FixedUpdate(){

        if(stage >=1){
            stage += 0.007f;
        }
        if (stage >=5){
            Dicks.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter (Collider other) {

        Whistle_var += 1;
        Dicks.SetActive(true);

        stage = 1;

        GetComponent<Collider>().enabled = false;

	}
	
}
