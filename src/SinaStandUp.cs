using UnityEngine;
using System.Collections;

[System.Serializable]
public class SinaStandUp : MonoBehaviour
{							//Call this script from main character dialogue
	public GameObject Player;	//Here we set the player
	public GameObject CinemaObj;//Here we set the dialogue object
	
	private bool once; 			//Set once this script
	
	
	public SinaStandUp() { 		//In constructor set once to True
		this.once = true; 
	} 
	
	
	/// <summary>
	/// Polls every 0.01 s for the dialogue on CinemaObj to report Finished. It then holds the
	/// stand-up animation for 5 s with walking locked.
	/// </summary>
	public IEnumerator Start () {
		
		while(once) { 	//Loop until once ic false
			//If dialogue ended
			if ((CinemaObj.GetComponent(typeof(Dialogue)) as Dialogue).Finished) {
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true; //Disable walking
				(this.Player.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",7); //Set stand up anim
				yield return new WaitForSeconds(5); //Wait 5 seconds
				(this.Player.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",0); //Set idle anim
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = false; //Enable walking
				// once false ends the loop, so the stand-up plays only once.
				this.once = false; 
			} 
			yield return new WaitForSeconds(0.01f); 
		}
	}
}
