/*
 * On each enable, plays this object's AudioSource at a random pitch from 0.8 to 0.9.
 */
using UnityEngine;
[System.Serializable]
public class AudioAnim : MonoBehaviour {

		public void OnEnable () {
	audio.pitch = Random.Range(0.8f,0.9f);
	audio.Play();
	}
}
