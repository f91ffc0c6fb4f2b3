/*
 * Adds one to Whistle_var on trigger entry, then destroys itself so it counts only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class increase_whistle_var : MonoBehaviour {


	void OnTriggerEnter(Collider other){	
			TUT_trig1.Whistle_var +=1;
			Destroy(gameObject);
	}
}
