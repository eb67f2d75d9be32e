using UnityEngine;
using System.Collections;

[System.Serializable]
public class SwordSceneStarter : MonoBehaviour		//Call this script in a tryger that will start brohen sword scene steps
{
	public GameObject GaluDialog;	//Set a dialogue that will start
	public GameObject Player;		//Set main Player in it
	public GameObject DialogAfter; //Here we star a dialog, that will active if we acwire a pass legend (there is 2 ways to get this, and in contrast to start other dialog)
	
	private bool once;					//Set once this script
	public bool StartOk;				//Here we control if script can be started
	
	public SwordSceneStarter() {
	}
	
	/// <summary>
	/// Polls once a second, so StartOk can lag the end of the dialogue by up to 1 s. Trigger
	/// entries before that are ignored.
	/// </summary>
	public IEnumerator Start()
	{
		while (!once) {   //Loop until once ic false
			//If dialog ended, so wait until we enter a trigner
			if((this.GaluDialog.GetComponent(typeof(Dialogue)) as Dialogue).Finished) { 
				this.StartOk = true; //Here we restart a secont part
				once = true;	//Existst this script
			}
			yield return new WaitForSeconds(1); 
		} 
	} 
	
	/// <summary>
	/// Reacts only to the Player object, and only after StartOk. There is no once guard, so every
	/// later entry runs these three lines again. objectDescription needs at least one entry.
	/// </summary>
	public void OnTriggerEnter2D (Collider2D coll) {
		
		if(coll.gameObject == this.Player && StartOk) { //If main character enters a trogger, and this script is started, then
			(this.GetComponent(typeof(ObjectSimple)) as ObjectSimple).objectDescription[0].itemDesc = string.Empty; //disable hint Text
			(this.GetComponent(typeof(Dialogue)) as Dialogue).enabled = true; //Start second part of dialog
			(this.DialogAfter.GetComponent(typeof(ActiveDialogIfPass)) as ActiveDialogIfPass).enabled = true; //Start dialog that will be played if Dilog Pass 
		} 
	} 
}
