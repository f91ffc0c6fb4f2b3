/*
 * GetInput writes the string it is given to the console.
 */
using UnityEngine;

public class Ques_Script : MonoBehaviour {

    public GameObject Red_over;
    public GameObject feld1;
	// Use this for initialization
	void Start () {
		

	}

    public void GetInput(string guess)
    {
		
		   Debug.Log(guess);

	}

	
}
