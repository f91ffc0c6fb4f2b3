/*
 * On about four frames in ten (Random.Range(0, 10) gives 6 or more), sets the RawImage to a random
 * mix between white and clear.
 */
using UnityEngine;

public class Color_flicker : MonoBehaviour {

    private float t;
    private float chance;

    void Update () {
        chance = UnityEngine.Random.Range(0, 10);
        if(chance>=6){
            t = UnityEngine.Random.Range(0.2f, 1.0f);
            GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.white, Color.clear, t);
        }
	}
}
