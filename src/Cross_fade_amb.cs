/*
 * Cross-fades from one ambient audio object to another once something enters the trigger, then
 * deactivates the first and destroys itself.
 */
using UnityEngine;

public class Cross_fade_amb : MonoBehaviour
{
	public GameObject AMB_1_var;

	public GameObject AMB_2_var;

	public float min;

	public float min2;

	public float max = 1f;

	public float max2 = 1f;

	private float t;

	private float start;

	private void OnTriggerEnter(Collider other)
	{
		if (start == 0f)
		{
			AMB_2_var.SetActive(true);
			t = 0f;
			start = 1f;
		}
	}

	private void Update()
	{
		if (start == 1f)
		{
			AMB_2_var.GetComponent<AudioSource>().volume = Mathf.Lerp(min2, max2, t);
			AMB_1_var.GetComponent<AudioSource>().volume = Mathf.Lerp(max, min, t);
			if (t < 1f)
			{
				// The step is fixed per frame, so the fade takes about 1000 frames and its length
				// depends on frame rate.
				t += 0.001f;
			}
			else
			{
				t = 0f;
				start = 2f;
			}
		}
		else if (start == 2f)
		{
			AMB_1_var.SetActive(false);
			Object.Destroy(gameObject);
		}
	}
}
