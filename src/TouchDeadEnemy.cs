/*
 * Every click sets FoundPass on the LastDoor's Open666. The first click also cuts to Cam2 with the
 * main camera and menus disabled, and raises JinCheck's BoolOk so that JinCheck can fire.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TouchDeadEnemy : MonoBehaviour
{
	public  GameObject  LastDoor ;
	public  Camera  Cam2 ;
	public GameObject Player;
	public  GameObject JinController ;
	private  bool  once;
	
	public virtual void  OnMouseDown (){
		(LastDoor.GetComponent("Open666") as Open666).FoundPass = true;
		if(once == false){
			(Camera.main.GetComponent("TouchPauseMenu") as TouchPauseMenu).enabled = false;	
			(Camera.main.GetComponent("Inventory") as Inventory).enabled = false;
			(Camera.main.GetComponent("Camera") as Camera).enabled = false;	
			Cam2.active = true;
			(JinController.GetComponent("JinCheck") as JinCheck).BoolOk = true;
			once = true;		
		}
	}
}
