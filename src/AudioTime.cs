/*
 * Every frame, sets both the global time scale and this AudioSource's pitch to PitchValue, so
 * sound speed follows game speed.
 */
using UnityEngine;
[System.Serializable]
public class AudioTime : MonoBehaviour {
	public float PitchValue;

	
	public void Start () {
		Time.timeScale = PitchValue;
		audio.pitch = PitchValue;
	}
	
	public void Update () {
		Time.timeScale = PitchValue;
		audio.pitch = PitchValue;
	}
}
