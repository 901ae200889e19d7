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
    /// Resets the timer every time interval, but the light itself is never changed here.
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
            timer = time;
        }
    }
}
