/*
 * Each shot costs one health. Mode 0 reports ending 1 and hides at once. Other modes wait until
 * health goes negative, so with Health 2 the third shot shows Ded and calls KILL.
 */
using UnityEngine;

public class If_Shot : MonoBehaviour
{
	public float Health;

	public int Mode;

	public GameObject Controller;

	public GameObject Ded;

	public void shot()
	{
		Debug.Log("Ouch!");
		Health -= 1f;
		if (Mode == 0)
		{
			Controller.GetComponent<ending_control>().SETend(1);
			gameObject.SetActive(false);
		}
		else if (Health < 0f)
		{
			Ded.SetActive(true);
			Controller.GetComponent<ending_control>().KILL();
			gameObject.SetActive(false);
		}
	}
}
