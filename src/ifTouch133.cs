/*
 * A click starts a loop that checks every 0.01 s whether the Player is within 0.5 units in x and
 * mid-animation. When both hold, it loads "EndFightScene" if HaveKnife is set, or "DeadEnd"
 * otherwise.
 */
using UnityEngine;
using System.Collections;

public class ifTouch133 : MonoBehaviour {

public GameObject Player; 

public GameObject CamToActive;
public GameObject MainCamera;
public GameObject ThisObject;

public bool HaveKnife;
	
	IEnumerator OnMouseDown()
{
// This loop has no exit condition, and each click starts another.
while(true){

	if(Mathf.Abs(Player.transform.position.x - transform.position.x) >=0.5f){
	//dont click
	}	
	else{
	
	
	if (Player.GetComponent<PointGo2>().MidAnimation){
		if(!HaveKnife)Application.LoadLevel("DeadEnd");
		if(HaveKnife)Application.LoadLevel("EndFightScene");
	}
		}
	yield return new WaitForSeconds(0.01f);
	}
}
}
