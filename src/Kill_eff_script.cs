using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades a red overlay to clear over about 500 frames in steps of 0.002, then hides itself. t goes
/// back to 0 so the next activation starts red.
/// </summary>
public class Kill_eff_script : MonoBehaviour {

	private float t;
	
	// Use this for initialization
	void Start () {
		
		t = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(Color.red, Color.clear, t);	
			
			
		if(t < 1){
		
			t+=0.002f;
		}
		else{
			
			t=0;
			gameObject.SetActive(false);
		}
	}

}
