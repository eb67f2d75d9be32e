/*
 * At Start, plays AudioName through AudioController, then disables this component two seconds
 * later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class AudioOnEnable : MonoBehaviour {
	
	public string AudioName;

		public IEnumerator Start () {
		AudioController.Play(AudioName,1,0,0	);
        yield return new WaitForSeconds(2);
		enabled = false;
	}
}
