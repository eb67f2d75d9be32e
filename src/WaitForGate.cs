using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaitForGate : MonoBehaviour
{						//call this script in a trigger for anim start 1st part
	public GameObject Player;		//Set main Player in it
	public GameObject Fonos;		//Set fonos Character
	public GameObject MainCamera;	//Set camera
	public GameObject Animer;		//Set object that play animation
	
	private bool once; 			//Set once this script
	private bool once2; 			//Set once this script
	private bool once3; 			//Set once this script
	
	public WaitForGate() { 		//In constructor set once to True
		this.once = true; 
		this.once2 = true; 
		this.once3 = true; 
	} 
	
	public IEnumerator Start() {
		// With ||, the loop ends only when both flags are false: once2 once Fonos has arrived, and
		// once once the player has waited beside the gate.
		while(once || once2) { 	//Loop until once ic false
			//Wait for fonos
			if(this.Fonos.transform.position.x > this.transform.position.x-2) { //When Fonos reach a distance
				(this.Fonos.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",0); //Set idle anim and end cutscene script
				(this.Fonos.GetComponent(typeof(CutSceneObject)) as CutSceneObject).enabled = false;
				this.once2 = false; 
			} 
			//Wait for Main Charachter
			if(this.Player.transform.position.x > this.transform.position.x) {
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true; //If Player enters, Stop walking
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).cutanim = -1; //Set animation to do nothing
				// Called on every 0.1 s pass while both are in place, each time with a 2 s
				// crossfade.
				if(this.once2 == false) {(this.Animer.GetComponent(typeof(Animation)) as Animation).CrossFade("OpeningGate",2f);}	//strat gate openign anim
				if(this.Player.transform.position.x > this.transform.position.x) { //if player on its position and fonos as well, then 
					if(this.Fonos.transform.position.x > this.transform.position.x-2) {
						// once is cleared only after this 1 s wait, so the gate animation was
						// started at least 1 s before the next loop checks isPlaying.
						yield return new WaitForSeconds(1); //Wait a little bit
						this.once = false; 
					}
				} 
			} 
			yield return new WaitForSeconds(0.1f);	//We start new check, this is lower for better controll, then endef once to false
		}
		//Wait for gate anim ends
		while(!once) { 	//Loop until once ic false
			//Start dialog
			if(!this.Animer.animation.isPlaying) { //If anim ended, restart dialogue
				(this.Fonos.GetComponent(typeof(Animator)) as Animator).enabled = false; //End script start cinematic
				(this.Fonos.GetComponent(typeof(Dialogue)) as Dialogue).enabled = true;
				this.once = true; 
			} 
			yield return new WaitForSeconds(0.1f); 
		}
		// Walking comes back only after Fonos's dialogue reports Finished.
		while(once) { 	//Loop until once ic false
			//End script
			if((this.Fonos.GetComponent(typeof(Dialogue)) as Dialogue).Finished) {	//If dialog ended nad we passed gate, turn on normal walking
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = false;
				this.once = false;
			} 
			yield return new WaitForSeconds(0.1f);
		}
	}
}
