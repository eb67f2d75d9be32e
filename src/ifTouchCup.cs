/*
 * A click polls every 0.001 s until a main camera exists and the Player is within 0.5 units in x
 * with a positive x scale. It then turns off the pause menu and text, sets cutanim 3 and the
 * Player's x scale. A second loop then switches the listed objects on and off, enables
 * CamToActive, and destroys this object if SelfDestroy is set.
 */
using UnityEngine;
using System.Collections;
//Active more object for first scane

public class ifTouchCup : MonoBehaviour {

public GameObject Player; 
public Camera CamToActive;
public GameObject[] ObjToActive;
public GameObject[] ObjToDeactive;

public string ObjNeedName;
public bool SelfDestroy;

bool once;
int i;
int j;

IEnumerator OnMouseDown(){

while(!once){

	if(Mathf.Abs(Player.transform.position.x - transform.position.x) >=0.5f){
	//dont click
	}	
	else if(Camera.main){
	
	if(Player.transform.localScale.x <=0)
	{//dont click
	}
	else {
	
	Camera.main.GetComponent<TouchPauseMenu>().enabled = false;
	Camera.main.GetComponent<Type>().ShowText = false;
		Player.GetComponent<PointGo2>().cutanim = 3;
	
		Vector3 scale = Player.transform.localScale;
		scale.x=0.09530669f;
		Player.transform.localScale = scale;
	
	once = true;
		}		
	}
	
	yield return new WaitForSeconds(0.001f);
	}
	
	// Its body runs once, since once is cleared at the end, which also lets a later click poll
	// again.
	while(once){
	
		for(i=0; i<ObjToActive.Length; i++){
			if(ObjToActive[i]) ObjToActive[i].SetActive(true);
		}
		for(j=0; j<ObjToDeactive.Length; j++){
			if(ObjToDeactive[j]) ObjToDeactive[j].SetActive(false);
		}
		
		if (CamToActive) CamToActive.active = true;
		
		
	// i and j are fields left at the array lengths by the loops above, so this test always holds
	// here and only SelfDestroy decides.
	if(i==ObjToActive.Length&&j==ObjToDeactive.Length&& SelfDestroy)
	Destroy (gameObject);
	
	once = false;
	yield return new WaitForSeconds(0.1f);
	}
	}
}
