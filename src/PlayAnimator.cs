/*
 * On start, sets the Animator integer parameter Position to PosNumber for the controller to read.
 */
using UnityEngine;

public class PlayAnimator : MonoBehaviour {

    public int PosNumber;
	// Use this for initialization
	public virtual void Start () {
      ((Animator) GetComponent(typeof(Animator))).SetInteger("Position", PosNumber);  
	}
    
    public virtual void Main(){}
}
