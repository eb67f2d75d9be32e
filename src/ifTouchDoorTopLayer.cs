using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchDoorTopLayer : MonoBehaviour
{						//Call this object if you touch an button and activet casting bottom animation on it
	
	public GameObject Player;	//Her ewe set the player
	
	public Camera CamToActive;	//Here we set the odject will need this script
	public GameObject MainCamera;	//Set MainCamera
	public string ObjNeedName;	//Here we set the object name that will be used in animation.
	
	private bool once; 	//Set once this script
	private int i; //Set wariables
	private int j;
	
	public ifTouchDoorTopLayer() {
	}
	
	
	/// <summary>
	/// Acts only while the left button is held and the tap lands in a box around this object. The
	/// box runs 35 units either side in x and from 52 below to 62 above in y, so 70 wide by 114
	/// tall.
	/// </summary>
	public IEnumerator OnMouseDown () {
		
		if(Input.GetMouseButton(0)) {	//if we clik on button
			// Unity's object-to-bool test is false when CamToActive is unassigned or destroyed.
			if(this.CamToActive) { //if top portal exists
				if((this.MainCamera.camera.ScreenToWorldPoint(Input.mousePosition).x > this.transform.position.x-35 && this.MainCamera.camera.ScreenToWorldPoint(Input.mousePosition).x < this.transform.position.x+35) && (this.MainCamera.camera.ScreenToWorldPoint(Input.mousePosition).y > this.transform.position.y-52 && this.MainCamera.camera.ScreenToWorldPoint(Input.mousePosition).y < this.transform.position.y+62)) {
					
					// Index j comes from animationOptions but is also used on GetAnimation's
					// arrays, so those need at least as many entries. Each match on each tap
					// creates one more GameObject named ObjNeedName.
					for(i = 0; i < (this.Player.GetComponent("PointGo2") as PointGo2).allobjects.Count; i++) {	//we loop in array and found object what we need
						for(j = 0; j < (this.Player.GetComponent("PointGo2") as PointGo2).allobjects[i].animationOptions.Count; j++) {
							if((this.Player.GetComponent("PointGo2") as PointGo2).allobjects[i].animationOptions[j].objectNeed == this.ObjNeedName) { //we found object and now set it to animation mode
								(this.CamToActive.GetComponent("GetAnimation") as GetAnimation).ifTopExist[j] = true;	//Plays animation if top portal torches lighted
								(this.CamToActive.GetComponent("GetAnimation") as GetAnimation).ObjectNeed[j] = new GameObject("ObjectNeed"); //Here we make object to animation script can se it
								(this.CamToActive.GetComponent("GetAnimation") as GetAnimation).ObjectNeed[j].name = this.ObjNeedName;
							} 
						} 
					} 
				} 
			} 
		} 
		yield break;
	} 
}
