/*
 * A click polls every 0.1 s and, whenever the Player is within 0.5 units in x, hides the main
 * camera's text. When PointGo2 reports MidAnimation, it switches on SecondCam and the Dresser and
 * stops.
 */
using UnityEngine;
using System.Collections;

public class ifTouchDresser : MonoBehaviour 
{

public bool ok;
public GameObject Player;


public Camera SecondCam;
public GameObject Dresser;
public Camera MainCam;
public bool once = true;

IEnumerator OnMouseDown()
{
	// once is never set back to true here, so after the Dresser appears, later clicks do nothing.
	while(once){
	
	if(Mathf.Abs(Player.transform.position.x - transform.position.x) >=0.5f){
	//dont click
	}	
	else{
	
	MainCam.GetComponent<Type>().ShowText = false;
	
		if (Player.GetComponent<PointGo2>().MidAnimation)
		{
			SecondCam.active = true;
			Dresser.SetActive(true);
			once = false;
		}
	}
	yield return new WaitForSeconds(0.1f);
	}
}
}
