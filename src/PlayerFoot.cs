/*
 * On enable, plays AudioRun through AudioController when Run is set, otherwise AudioWalk, at this
 * transform.
 */
using UnityEngine;

public class PlayerFoot : MonoBehaviour {

    public bool Run;
	public string AudioWalk;
    public string AudioRun;
	// Use this for initialization
	public virtual void OnEnable () {
	     if(Run==false)
		  AudioController.Play(AudioWalk, transform,1f,0,0); 
	     if(Run==true)
		  AudioController.Play(AudioRun, transform,1f,0,0); 
	}
	
	 public virtual void  Main (){
	}
}
