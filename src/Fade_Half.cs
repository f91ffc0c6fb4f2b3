/*
 * After the first trigger entry, lowers the ambience from full volume to amount, then destroys
 * itself.
 */
using UnityEngine;

public class Fade_Half : MonoBehaviour
{
	public GameObject AMB_var;

	private float t;

	private float start;

	public float amount = 0.5f;

	private void OnTriggerEnter(Collider other)
	{
		if (start == 0f)
		{
			t = 0f;
			start = 1f;
		}
	}

	private void Update()
	{
		if (start == 1f)
		{
			AMB_var.GetComponent<AudioSource>().volume = Mathf.Lerp(1f, amount, t);
			if (t < 1f)
			{
				// A fixed step of 0.002 per frame gives about 500 frames, so the fade time depends
				// on frame rate.
				t += 0.002f;
			}
			else
			{
				t = 0f;
				start = 2f;
			}
		}
		else if (start == 2f)
		{
			Object.Destroy(gameObject);
		}
	}
}
