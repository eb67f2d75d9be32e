/*
 * Plays the sound named by the caller through AudioController at this transform.
 */
using UnityEngine;
[System.Serializable]
public class AudioAnimationEvent : MonoBehaviour {
	
	public void PlayAudio(string AudioName)
	{
		AudioController.Play(AudioName, this.transform, 1, 0, 0);
	
	}
}
