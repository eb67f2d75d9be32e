/*
 * Empty behaviour: Start and Update do nothing.
 */
using UnityEngine;
[System.Serializable]
public class AnimAudioSpeedPitch : MonoBehaviour {

	public void Start () {
	
	}


		public void Update () {
	
	}
}
