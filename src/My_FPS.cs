/*
 * Escape opens the pause menu, blurs the camera and stops time, and F toggles both flashlight
 * objects with an on or off sound. Flicker plays a random flicker animation and sound on the
 * second flashlight. Light_on starts true, so the first F press turns the lights off.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class My_FPS : MonoBehaviour
{
    [SerializeField]
    private bool m_Down;

    [SerializeField]
    public AudioClip[] Flick_snd;
    [SerializeField]
    public AnimationClip[] Flick_ani;

    bool Light_on;

    public GameObject Flashlight_obj;
    public GameObject Flashlight2_obj;

    public GameObject Light_snd1;
    public GameObject Light_snd2;

    
	public GameObject Pause_Menu;
	public GameObject Pause_text1;
	public GameObject Pause_text2;
	
	public GameObject Red_over;


    // Use this for initialization
    void Start()
    {
        Light_on = true;
    }

    public void Flicker()
    {        
        // Random.Range(0, 4) with ints yields 0 to 3, so Flick_ani and Flick_snd each need at
        // least four entries.
        Flashlight2_obj.GetComponent<Animation>().clip = Flick_ani[UnityEngine.Random.Range(0, 4)];
        Flashlight2_obj.GetComponent<Animation>().Play();

        GetComponent<AudioSource>().clip = Flick_snd[UnityEngine.Random.Range(0, 4)];
        GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Camera.main.GetComponent<BlurOptimized>().enabled = true;
 			Pause_Menu.SetActive(true);
			Pause_text1.SetActive(true);
			Pause_text2.SetActive(true);
			Red_over.SetActive(true);
			// Nothing here restores the time scale; Menu_Run sets it back to 1.
			Time.timeScale = 0;
		}
		
        if (Input.GetKeyDown(KeyCode.F))
        {
            if (Light_on == false){

                Flashlight_obj.SetActive(true);
                Flashlight2_obj.SetActive(true);

                Light_on = true;

                Light_snd1.GetComponent<AudioSource>().Play();

            }
            else {

                Flashlight_obj.SetActive(false);
                Flashlight2_obj.SetActive(false);

                Light_on = false;

                Light_snd2.GetComponent<AudioSource>().Play();
            }
        }

    }
}
