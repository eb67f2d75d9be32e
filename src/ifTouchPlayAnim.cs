using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchPlayAnim : MonoBehaviour
{						//call this script on ifTouchTarget
	public GameObject ObjectAnim;	//Set object on what animation is
	public string AnimationName;	//If object is Component, set it's name here
	public GameObject OtherTarget;	//Set other Targets object that to be casted
	public GameObject OtherTarget2;	//Set other Targets object that to be casted
	public GameObject Fonos;		//Set fonos object
	public GameObject MainAnimer;	//Set cam object
	public bool SecondTime; 		//if this is true setNormalizer speed to - and play animation revers, need only for animation that want to recover right state
	
	private bool Finish; 		//Set once this script
	private bool once; 		//Set once this script
	private bool once2; 		//Set once this script
	private bool once3; 		//Set once this script
	
	public GameObject btn;			//Here we set button visibility button
	
	public ifTouchPlayAnim() {
	}
	
	
	public IEnumerator OnMouseDown () {
        
		// Target0 has two one-shot branches, guarded by once3 and once2. Any other object name
		// takes the else branch on every tap.
		if(this.gameObject.name == "Target0") {	//Cheack if this is first object
			if (this.SecondTime == false && once3 == false) {
				(this.btn.GetComponent(typeof(Animation)) as Animation).Play("Selectedd");
				(this.ObjectAnim.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",4);
				yield return new WaitForSeconds(0.4f); 	//wait a little bit
				(this.MainAnimer.GetComponent(typeof(ObeliskUse1)) as ObeliskUse1).PickFinished = true;
				// Starting at the clip's end with speed -1.5 plays Target01 backwards in two
				// thirds of its length.
				animation["Target01"].normalizedTime = 1f;
				animation["Target01"].speed = -1.5f;
                animation.Play("Target01");
				this.once3 = true;
			}
			if (this.SecondTime && once2 == false) {	//start second animation, if we put Target on right position, by passing and not passing quest
				(this.btn.GetComponent(typeof(Animation)) as Animation).Play("Selectedd");
      			(this.ObjectAnim.GetComponent(typeof(Animator)) as Animator).Play("04-PickUpObelisk",-1,1);
      			(this.ObjectAnim.GetComponent(typeof(Animator)) as Animator).speed = -1;
      			(this.MainAnimer.GetComponent(typeof(Animation)) as Animation).Play("VanishTargets");
      			// Finish is set only here, so Update acts only after a SecondTime tap on Target0.
      			Finish = true;
      			this.once2 = true; 
			}
		} else {	//This is second object
			(this.btn.GetComponent(typeof(Animation)) as Animation).Play("Selectedd");
      		(this.ObjectAnim.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",6); //Set object anim. this is for disable glow effect from Target
      		(this.Fonos.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",6); //Set fonos anim, to nitfy player that this is wrong.
      		(this.MainAnimer.GetComponent(typeof(Animation)) as Animation).Play("NofosShootCamera"); //MAke shake only
		}
	}
	
	public void Update() {
		if (Finish) {	//If pass quest set animation to normal
			// Reverse playback drives normalizedTime below 0 once it passes the clip start. Only
			// then do Fonos's speed, Position 5 and the Dialogue get set, once.
			if(!((this.ObjectAnim.GetComponent(typeof(Animator)) as Animator).GetCurrentAnimatorStateInfo(0).normalizedTime >= 0) && once == false) { //When animation ends, set second part of dialogue
				(this.Fonos.GetComponent(typeof(Animator)) as Animator).speed = 1; //Set Fonos animatio speed to normal
				(this.Fonos.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",5);
				(this.MainAnimer.GetComponent(typeof(Dialogue)) as Dialogue).enabled = true; //Start Script 
				once = true; 
			}
		}
	}
}
