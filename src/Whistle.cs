/*
 * Pressing Jump, once Whistle_var is above 0 and the 8-second cooldown has passed, plays a random
 * whistle and makes a dog bark.
 */
using UnityEngine;

public class Whistle : MonoBehaviour {

	[SerializeField]
	private AudioClip[] Whistle_snd;
	
	[SerializeField]
	public GameObject[] Dog_bark;
	
	private float Cooldown;
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetButtonDown("Jump") && TUT_trig1.Whistle_var > 0 && Cooldown <= Time.time){
		
			print("Doggy where you at?");
			
			Cooldown = Time.time + 8.0f;
			
			PlayAudios();
		}
	}	
	
	void PlayAudios() {
			
			GetComponent<AudioSource>().clip = Whistle_snd[Random.Range(0, 4)];
			GetComponent<AudioSource>().Play();	
			
			
			// Values 1 to 8 use Dog_bark[Whistle_var - 1]. A value of 9 uses Dog_bark[8] and then
			// becomes 10, after which no bark plays.
			if(TUT_trig1.Whistle_var > 0 && TUT_trig1.Whistle_var < 9){
			Dog_bark[TUT_trig1.Whistle_var - 1].GetComponent<Dog_bark_random>().PlayAudios();
			}
			else if (TUT_trig1.Whistle_var > 8 && TUT_trig1.Whistle_var < 10){
			Dog_bark[8].GetComponent<Dog_bark_random>().PlayAudios2();
			TUT_trig1.Whistle_var += 1;
			}
	}
	
}
