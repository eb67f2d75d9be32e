using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoneDoor2 : MonoBehaviour
{						//Call this script in a stone door
	public GameObject Player;	//Set main Player in it
	public GameObject MainCamera;	//Set MainCamera
	
	public GameObject Dust;			//Here we set a dust object
	
	private bool once; 			//Set once this script
	
	public StoneDoor2() { 		//In constructor set once to false, so Start waits for the player
		this.once = false; 
	} 
	
	
	public IEnumerator Start()
	{
		
		while(!once) { 	//Loop until once is true
			//If goal position is reached
			if (this.Player.transform.position.x <= this.transform.position.x) {
     	 		(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).MidPoint = new Vector3(this.transform.position.x,this.Player.transform.position.y,0); //Walk center of portal, so set animation on that point
				yield return new WaitForSeconds(0.2f); 	//Wait a little bit
     	 		(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true; //Disable walking
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).GoMidAnimation = true;	//Go to mid animation
				yield return new WaitForSeconds(1.5f); //wait
				//Disable dust particle, nad make quite
				this.Dust.particleEmitter.emit = false;
				(this.GetComponent(typeof(FadeOutAudio)) as FadeOutAudio).enabled = true;
				yield return new WaitForSeconds(2); 
     		 	Application.LoadLevel("Episode02-13"); //Loak next scene
				(this.Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = false;
				once = true; 
			} 
			yield return new WaitForSeconds(0.1f); 
		}
		
	}
}
