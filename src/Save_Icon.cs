/*
 * Fades the Image from clear to red, then back to clear, and deactivates itself. start is reset to
 * 0, so the fade plays again when the object is reactivated.
 */
using UnityEngine;

public class Save_Icon : MonoBehaviour {
	private float t;
	public float start;

	void Update () {
	
	if(start ==0){
	GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.clear, Color.red, t);
	
		if(t < 3){
			t+=0.01f;
		}
		else{
			
		t =0;	
		start = 1;	
		}
	}
	else if(start ==1){
	GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.red, Color.clear, t);
	
		if(t < 1.5){
			t+=0.01f;
		}
		else{
			
		t =0;	
		start = 0;	
		gameObject.SetActive(false);
		}
	}
	}
}
