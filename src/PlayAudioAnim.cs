/*
 * Plays the clip named AudioName through AudioController at this transform each time the object is
 * enabled.
 */
using UnityEngine;
[System.Serializable]
public class PlayAudioAnim : MonoBehaviour
{


	
	// -------------------------------------
	public	string		AudioName;
	
	// -------------------------------------
	public void  OnEnable (){
		AudioController.Play(AudioName, transform, 1, 0, 0);
	}
	
}
