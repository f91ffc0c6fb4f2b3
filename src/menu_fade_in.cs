/*
 * Fades this RawImage from white to clear over 200 fixed steps, then deactivates it. phase stays
 * at 1, so reactivating the object does nothing.
 */
using UnityEngine;

public class menu_fade_in : MonoBehaviour {


private float phase;
private float t;

void FixedUpdate () {

if(phase == 0f){
            GetComponent<UnityEngine.UI.RawImage>().color = Color.Lerp(Color.white, Color.clear, t);
            if (t < 1.0f)
            {
            t += 0.005f;
            }
            else
            {
            t = 0.0f;
            phase = 1f;
            gameObject.SetActive(false);
            }
        }
    }
}
