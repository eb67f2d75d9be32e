/*
 * On the first click made while this object is right of the player, it cuts to Cam2 and disables
 * the main camera and menus.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ifTouchMeHurted : MonoBehaviour
{
	public Camera Cam2;
    public GameObject ObjectToActive;
    public GameObject Player;
    public bool once = false;

    public virtual void  OnMouseDown  (){
        if(!once)
            if(transform.position.x > Player.transform.position.x)
            {
                Camera.main.GetComponent<TouchPauseMenu>().enabled = false;	
                Camera.main.GetComponent<Inventory>().enabled = false;
				// The camera is disabled last among these calls, since afterwards Camera.main
				// would not find it.
				Camera.main.GetComponent<Camera>().enabled = false;	
                ObjectToActive.SetActive(true);
                Cam2.active = true;
                once = true;
            }
    }
}
