/*
 * Queues a random clip from the first six barks and plays it once its delay expires; a new call
 * replaces any pending one.
 */
using UnityEngine;

public class Dog_bark_random : MonoBehaviour
{
	[SerializeField]
	private AudioClip[] bark_snd;

	private float Cooldown;

	private bool ON;

	private void Start()
	{
		ON = false;
	}

	public void PlayAudios()
	{
		GetComponent<AudioSource>().clip = bark_snd[Random.Range(0, 6)];
		// The integer overload excludes the max, so the delay is 2 or 3 seconds.
		Cooldown = Time.time + Random.Range(2, 4);
		ON = true;
	}

	public void PlayAudios2()
	{
		GetComponent<AudioSource>().clip = bark_snd[Random.Range(0, 6)];
		Cooldown = Time.time + 6f;
		ON = true;
	}

	private void Update()
	{
		if (ON && Cooldown <= Time.time)
		{
			GetComponent<AudioSource>().Play();
			ON = false;
		}
	}
}
