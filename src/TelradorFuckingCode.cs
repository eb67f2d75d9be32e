/*
 * On the first click on this object's collider, enables its Dialogue component and activates
 * FlareObject, after which once blocks further clicks.
 */
using UnityEngine;
[System.Serializable]
public class TelradorFuckingCode : MonoBehaviour
{


	
	// -------------------------------------
	public	GameObject	FlareObject;
	private	bool		once;
	
	// -------------------------------------
	public void  OnMouseDown (){ 
		if (!once){
			((Dialogue)GetComponent(typeof(Dialogue))).enabled = true;
			FlareObject.SetActive(true);
			once = true;
		} 
	}
	
}
