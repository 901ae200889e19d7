/*
 * Plays an audio source whenever any collider enters this object's trigger.
 */
using UnityEngine;

[RequireComponent (typeof(Collider))]
public class PlayOnTrigger : MonoBehaviour {
	
	public AudioSource target;
	
	void OnTriggerEnter(Collider other) {
		if (!target) target = GetComponent<AudioSource>();
		target.Play();
	}
	
}
