/*
 * Shows Text at start and hides it after 200 frames (t rises to 20 in steps of 0.1). Entering the
 * trigger loads pizza_win.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PIZZA_goal : MonoBehaviour {

	public GameObject Text;
	private float t;
	private float phase;
	
	// Use this for initialization
	void Start () {
		
		Text.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(phase==0){
				if(t<20){
					t+=0.1f;
				}
				else{
					t=0;
					Text.SetActive(false);
					phase=1;
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		
        SceneManager.LoadScene("pizza_win");
        gameObject.SetActive(false);
	}
}
