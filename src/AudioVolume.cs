/*
 * At Start, sets the global listener volume, which scales all audio, to Volume.
 */
using UnityEngine;
[System.Serializable]
public class AudioVolume : MonoBehaviour {
	public float Volume;
	
	public void Start () {
		AudioListener.volume = Volume;
	}
}
