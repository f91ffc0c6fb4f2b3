/*
 * The first trigger entry starts the dog's run-away animation, its sound and two timers. At 7
 * seconds the dog hides and v_tar2 walks at speed 2. At 12 seconds v_tar2 is swapped for v_tar3.
 */
using UnityEngine;

public class Dog_trigger : MonoBehaviour
{
	public GameObject v_tar;

	public GameObject v_tar2;

	public GameObject v_tar3;

	private float v_used;

	/// <summary>
	/// These are public so Dog_safe_trigger can zero both and skip the waits.
	/// </summary>
	public float Cooldown;

	public float Cooldown2;

	private void OnTriggerEnter(Collider other)
	{
		if (v_used == 0f)
		{
			Cooldown = Time.time + 7f;
			Cooldown2 = Time.time + 12f;
			v_tar.GetComponent<Animation>().Play("run_away");
			v_tar.GetComponent<AudioSource>().Play();
			v_used = 1f;
		}
	}

	private void Update()
	{
		if (v_used == 1f)
		{
			if (Cooldown <= Time.time)
			{
				v_tar.SetActive(false);
				v_tar2.GetComponent<AI>().walkSpeed = 2f;
			}
			if (Cooldown2 <= Time.time)
			{
				v_tar2.SetActive(false);
				v_tar3.SetActive(true);
				gameObject.SetActive(false);
			}
		}
	}
}
