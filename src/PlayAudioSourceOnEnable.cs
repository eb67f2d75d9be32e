/*
 * Each time the object is enabled, it plays the clip already set on the required AudioSource.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class PlayAudioSourceOnEnable : MonoBehaviour {
	// Use this for initialization
	public virtual void OnEnable () {
		audio.Play ();
	}
    
    public virtual void Main(){
    
    }
	
}
