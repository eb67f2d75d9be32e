/*
 * Drives two story stages by the player's x. First it polls each second until the player passes x
 * 15. Then it polls every half second until the player returns below x −1. At that point it
 * removes WireDanger, shows BloodyStone and Card, and cuts to Cam2 with the main camera and menus
 * disabled.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class LeveLcontroller1 : MonoBehaviour
{
	GameObject Player;
	public  bool  chekedDoor1 ;
	public  bool  BloodyStonebul ;
	public  GameObject  BloodyStone ;
	public  GameObject  Card ;
	public  Camera  Cam2 ;

	
	public virtual IEnumerator Start ()
	{
		// Found by name once at Start, so the object must be named Player.
		Player = GameObject.Find ("Player");
		
		// If chekedDoor1 is already set in the inspector, this stage is skipped. The same applies
		// to BloodyStonebul for the next stage.
		while(!chekedDoor1){
			if(Player.transform.position.x > 15 && !chekedDoor1){
				chekedDoor1 = true;
			}
			yield return new WaitForSeconds (1);
		}
		while(chekedDoor1 && !BloodyStonebul){
			if(Player.transform.position.x < -1 && chekedDoor1){
				Destroy (GameObject.Find ("WireDanger")); 
				BloodyStone.SetActive (true);
				Card.SetActive (true);
				BloodyStonebul = true;
				(Camera.main.GetComponent ("TouchPauseMenu") as TouchPauseMenu).enabled = false;	
				(Camera.main.GetComponent ("Inventory") as Inventory).enabled = false;
				(Camera.main.GetComponent ("Camera") as Camera).enabled = false;	
				Cam2.active = true ;
			}
			yield return new WaitForSeconds (0.5f);
			
		}
	}
}
