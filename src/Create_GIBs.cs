/*
 * Activates all four assigned blood objects when this component first starts.
 */
using UnityEngine;

public class Create_GIBs : MonoBehaviour
{
	public GameObject blood1;

	public GameObject blood2;

	public GameObject blood3;

	public GameObject blood4;

	private void Start()
	{
		blood1.SetActive(true);
		blood2.SetActive(true);
		blood3.SetActive(true);
		blood4.SetActive(true);
	}
}
