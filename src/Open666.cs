/*
 * A click does nothing until FoundPass is set, which TouchDeadEnemy does. After that it polls
 * every 0.01 seconds and, once the test passes, disables components and loads the last-door scene.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Open666 : MonoBehaviour
{
	public  bool  FoundPass ;
	public GameObject Player;
	
	public virtual IEnumerator OnMouseDown (){
		if(FoundPass){
			while(true){
				// The test is signed. A player 3 units left of the door gives −3, which is under
				// 0.5 and passes at once.
				if(!(Player.transform.position.x-transform.position.x >= 0.5f)){
					(Camera.main.GetComponent("Type") as Type).enabled = false;
					(GetComponent("Objects") as Objects).enabled = false;
					Application.LoadLevel ("02.OpeningLastDoor");
				}
				yield return new WaitForSeconds(0.01f);
			}
		}
	}
}
