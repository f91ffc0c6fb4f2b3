/*
 * A mouse-driven menu item that turns its sprite red with a sound on hover and white on exit. A
 * click loads scene when value is 0 or quits when value is 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_selection : MonoBehaviour {

    public GameObject over_snd;
    public GameObject back_snd;
    public GameObject hit_snd;
    public float value;
  
void OnMouseEnter()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.red;
        over_snd.GetComponent<AudioSource>().Play();
    }
 
    void OnMouseExit()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
    }
 
    void OnMouseDown()
    {
        hit_snd.GetComponent<AudioSource>().Play();
        if (value == 0f)
        {
            // Time.timeScale is global, so scene starts with a time scale of 0.
            Time.timeScale = 0f;
            SceneManager.LoadScene("scene");
        }
        else if (value == 2f)
        {
            Application.Quit();
        }
    }

    
}
