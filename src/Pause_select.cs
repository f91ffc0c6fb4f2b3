/*
 * Turns its UI Image red while the mouse is over it and white when the mouse leaves.
 */
using UnityEngine;

public class Pause_select : MonoBehaviour {

    
    void OnMouseEnter()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.red;
    }
 
    void OnMouseExit()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.white;
    }
}
