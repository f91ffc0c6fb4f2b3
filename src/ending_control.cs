/*
 * ending is static, so it survives the load of credits, which reads it. SETend, the trigger
 * (ending 2) and the fifth KILL call (ending 3) each free the cursor and load credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ending_control : MonoBehaviour {

	public static int ending = 0;
	public int killed;

	public void SETend(int value){
        ending = value;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        SceneManager.LoadScene("credits");
	}

	void OnTriggerEnter(Collider other){	

        ending = 2;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        SceneManager.LoadScene("credits");
		
	}
	
	public void KILL(){
		killed +=1;
        if (killed > 4)
        {
            SETend(3);
        }
	}
}
