using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchLily : MonoBehaviour
{						//call this script if you want to change fron second camera to main camera and reverse
	public GameObject Player;		//Set main Player in it
	public Camera MainCam;			//Set Main Camera
	public Camera SecondCam;		//Set Second camera
	
	public bool once; 			//Set once this script
	
	public ifTouchLily() { 		//In constructor set once to True
		this.once = true; 
	} 
	
	
	/// <summary>
	/// Each tap starts another polling loop. The loops run until the player stands within 0.5 units
	/// of the lily with MidAnimation true, then switch on SecondCam after 1 s.
	/// </summary>
	public IEnumerator OnMouseDown () {
		while(once) { 	//Loop until once ic false
			//if we clik on lily and rech it, 
			if(Mathf.Abs(this.Player.transform.position.x - this.transform.position.x) < 0.5f) { //MAke sure we are on correct position
				(this.MainCam.GetComponent(typeof(Type)) as Type).ShowText = false; //Disable any text bubble we already have
				if ((this.Player.GetComponent(typeof(PointGo2)) as PointGo2).MidAnimation) {	//After first part of animation we start aditional animation
					yield return new WaitForSeconds(1); //Wait a little bit
					this.SecondCam.active = true; //Turn on secon camera
					// once is public, so setting it true again lets a later tap run the camera
					// switch once more.
					once = false;
				}
			}
			yield return new WaitForSeconds(0.1f); 
		} 
	} 
}
