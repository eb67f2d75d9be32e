/*
 * On enable, plays a random clip from Audio at a random pitch between 0.7 and 1.3.
 */
using UnityEngine;

public class PlayRandomAudio : MonoBehaviour {
	
	public AudioClip[] Audio;
	// Use this for initialization
	 public virtual void  OnEnable () {
        // The int overload of Range excludes its upper bound, so the index stays below
        // Audio.Length.
        audio.clip = Audio[Random.Range(0, Audio.Length)];
        audio.pitch = Random.Range(0.7f, 1.3f);
        audio.Play();
	}
	
	 public virtual void  Main (){
	}
}
