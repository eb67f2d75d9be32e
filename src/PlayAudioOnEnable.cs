/*
 * Each time the object is enabled, it plays the named AudioController entry at this transform.
 */
using UnityEngine;

public class PlayAudioOnEnable : MonoBehaviour {
	public string AudioName;
	// Use this for initialization
	public virtual void OnEnable () {
		  AudioController.Play(AudioName, transform,1f,0,0); 
	}
    
    public virtual void Main(){
    
    }
}
