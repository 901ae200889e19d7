/*
 * Flickers the required Light with a coroutine, started by name from Start, that counts down frame
 * time and flips Light.enabled each time the countdown runs out.
 */
using UnityEngine;
using System.Collections;
 
[RequireComponent (typeof (Light))]
public class WFX_LightFlicker : MonoBehaviour {
 
    private float timer;
    public float time = 0.05f;

    void Start()
    {
        timer = time;
        StartCoroutine("Flicker");
    }
 
    /// <summary>
    /// Toggles the light and resets the timer every time interval.
    /// </summary>
    IEnumerator Flicker()
    {
        while (true)
        {
            do
            {
                timer -= Time.deltaTime;
                yield return null;
            } while (timer > 0);
            // A full on-off cycle takes two intervals. With time 0.05 at 60 frames per second,
            // each interval spans about 0.05 / 0.0167 ≈ 3 frames.
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
            timer = time;
        }
    }
}
