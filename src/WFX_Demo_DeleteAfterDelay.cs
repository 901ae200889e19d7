using UnityEngine;

/// <summary>
/// WFX Objects usually disable themselves after they have played (eg. Particles).
/// However in some layouts objects are simple reactivated when used, so the objects are not Destroy'ed at all.
/// This script can be put on the object as a kind of garbage col.
/// Change the delay in the inspector instead of overwriting.
/// </summary>
public class WFX_Demo_DeleteAfterDelay : MonoBehaviour {
    public float delay = 1f;
	
	void Update ()
	{
		// Counts down in real frame time; the object is destroyed on the first frame after delay
		// goes below zero.
		delay -= Time.deltaTime;
		if (delay < 0)
		{
            Destroy(gameObject);
        }
	}
	
} 
