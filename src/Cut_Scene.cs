/*
 * Runs a slideshow cutscene on fixed-update ticks, hiding each screen swap behind a full-screen
 * white overlay, then loads the level scene. Phase 0 waits and then shows the first screen. Phases
 * 1 and 2 fade the overlay out to reveal the current screen, then advance to the next screen under
 * white. Phase 3 holds white, then plays the overlay sound and hands over to phase 2. NextFrame
 * indexes Screens directly, so the array needs at least seven entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cut_Scene : MonoBehaviour
{
	/// <summary>
	/// This progress counter is shared by every phase and reset on each phase change; a hold of 1.4
	/// at 0.008 per tick lasts about 175 ticks.
	/// </summary>
	private float t;

	private float phase;

	private int Frame = -1;

	public GameObject Over;

	public GameObject[] Screens;

	public GameObject Load_Text;

	private void Start()
	{
	}

	private void FixedUpdate()
	{
		if (phase == 0f)
		{
			if (t < 1.5)
			{
				t += 0.008f;
			}
			else
			{
				Over.GetComponent<AudioSource>().Play();
				NextFrame();
				t = 0f;
				phase = 1f;
			}
			return;
		}
		if (phase == 1f)
		{
			if (t < 0.9)
			{
				t += 0.016f;
				Over.GetComponent<RawImage>().color = Color.Lerp(Color.white, Color.clear, t);
			}
			else
			{
				NextFrame();
				t = 0f;
				phase = 3f;
			}
			return;
		}
		if (phase == 2f)
		{
			if (t < 0.9)
			{
				t += 0.016f;
				Over.GetComponent<RawImage>().color = Color.Lerp(Color.white, Color.clear, t);
			}
			else
			{
				NextFrame();
				t = 0f;
				phase = 3f;
			}
			return;
		}
		if (phase == 3f)
		{
			if (t < 1.4)
			{
				t += 0.008f;
				Over.GetComponent<RawImage>().color = Color.white;
				return;
			}
			t = 0f;
			phase = 2f;
			Over.GetComponent<AudioSource>().Play();
		}
	}

	private void NextFrame()
	{
		Frame++;
		Over.GetComponent<RawImage>().color = Color.white;
		if (Frame == 0)
		{
			Screens[0].SetActive(true);
			return;
		}
		if (Frame == 1)
		{
			Screens[0].SetActive(false);
			Screens[1].SetActive(true);
			return;
		}
		if (Frame == 2)
		{
			Screens[1].SetActive(false);
			Screens[2].SetActive(true);
			return;
		}
		if (Frame == 3)
		{
			Screens[2].SetActive(false);
			Screens[3].SetActive(true);
			return;
		}
		if (Frame == 4)
		{
			Screens[3].SetActive(false);
			Screens[4].SetActive(true);
			return;
		}
		if (Frame == 5)
		{
			Screens[4].SetActive(false);
			Screens[5].SetActive(true);
			return;
		}
		if (Frame == 6)
		{
			Screens[5].SetActive(false);
			Screens[6].SetActive(true);
			return;
		}
		if (Frame == 7)
		{
			Load_Text.SetActive(true);
			UnityEngine.SceneManagement.SceneManager.LoadScene("level");
		}
	}
}
