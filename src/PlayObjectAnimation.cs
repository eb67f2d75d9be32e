/*
 * Each time this object is enabled, plays the clip named AnimName on the Animation component of
 * Objectt.
 */
using UnityEngine;
[System.Serializable]
public class PlayObjectAnimation : MonoBehaviour
{
	
	// -------------------------------------
	public	GameObject	Objectt;
	public	string		AnimName;
	
	// -------------------------------------
	public void  OnEnable (){ 
		((Animation)Objectt.GetComponent(typeof(Animation))).Play(AnimName);
	}
	
}
