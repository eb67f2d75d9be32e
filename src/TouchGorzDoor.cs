/*
 * Acts only when the inventory's NeedName is "gorz" and an item is selected. It then polls every
 * 0.004 seconds until the player is mid-animation. At that point it flags the inventory for
 * removal, disables the main camera and menus, and shows the broken door and related objects on
 * Cam2. It destroys itself after one second.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class TouchGorzDoor : MonoBehaviour
{
	public Camera Cam2;
    public GameObject ObjectToActive;
    public GameObject GorzUselless;
    public GameObject DoorBroken;
    public GameObject Player;
    public bool once = false;
    public virtual IEnumerator OnMouseDown ()
    {
        if(!once)
			if(Camera.main.GetComponent<Inventory>().NeedName == "gorz")
				if(Camera.main.GetComponent<Inventory>().selected)
					while(true)
					{
						if(Player.GetComponent<PointGo2>().MidAnimation)
						{
							// During the one-second destroy delay the loop can run again after the
							// camera is disabled, when Camera.main is null, so this check skips
							// that block.
							if(Camera.main){
								Camera.main.GetComponent<Inventory>().removing = true;
								Camera.main.GetComponent<Type>().enabled = false;
								Camera.main.GetComponent<TouchPauseMenu>().enabled = false;					
								Camera.main.GetComponent<Camera>().enabled = false;	
							}
							DoorBroken.SetActive(true);
							ObjectToActive.SetActive(true);
							GorzUselless.SetActive(true);
							Cam2.active = true;
							once = true;
							Destroy(this.gameObject,1);
						}
						yield return new WaitForSeconds(0.004f);
				}
    }
}
