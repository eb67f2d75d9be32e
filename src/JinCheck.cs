/*
 * Once a second, it checks whether BoolOk is set and the player is left of this object. BoolOk is
 * raised by TouchDeadEnemy. When both hold, it hands off to the second camera and disables the
 * main camera's menus. It also removes the Objects components from three objects and destroys
 * itself after one second.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class JinCheck : MonoBehaviour
{
	public Camera Cam2;
    public GameObject ObjectToActive;
	public GameObject Player;
	public bool   BoolOk = false;
	private bool once=false;	
	public GameObject ObjectDisable1;
	public GameObject ObjectDisable2;
	public GameObject ObjectDisable3;
	
	public virtual IEnumerator Start ()
    {
        while(true)
        {
            if(!once)
                if(Player.transform.position.x < transform.position.x && BoolOk == true )
                {
					(Camera.main.GetComponent("TouchPauseMenu") as TouchPauseMenu).enabled = false;	
                    (Camera.main.GetComponent("Inventory") as Inventory).enabled = false;
	       			(Camera.main.GetComponent("Camera") as Camera).enabled = false;	
                    ObjectToActive.SetActive(true);	
					Cam2.active = true;
                    // This guard matters because the one-second delayed destroy lets the loop run
                    // again before removal.
                    once = true;
					Destroy(ObjectDisable1.GetComponent("Objects") as Objects);
					Destroy(ObjectDisable2.GetComponent("Objects") as Objects);
					Destroy(ObjectDisable3.GetComponent("Objects") as Objects);
                    Destroy(this.gameObject,1);
                }
            // With this interval the trigger can lag by up to a second after the condition holds.
            yield return new WaitForSeconds(1);
        }
    }
}
