/*
 * At start, sets the light_candle_flicker clip's speed to a random value from 0.5 to 1.0, so
 * copies flicker out of step.
 */
using UnityEngine;
 
public class Random_anim_speed : MonoBehaviour {
    public Animation anim;
    // Use this for initialization
    void Start () {
    anim = gameObject.GetComponent<Animation>();
    anim["light_candle_flicker"].speed = UnityEngine.Random.Range(0.5f, 1.0f);
    }
}
