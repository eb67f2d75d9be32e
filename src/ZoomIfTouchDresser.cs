/*
 * On the first click, eases the camera's orthographic size toward TargetZoom and its position
 * toward a point 2 units above this object. These steps repeat every 0.01 s for as long as the
 * object lives. When the object is destroyed, each listed object is turned on again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Serializable so the list entries can be edited in the inspector.
/// </summary>
[System.Serializable]public  class objClass
{
	public GameObject Obj2Disable;
}

public class ZoomIfTouchDresser : MonoBehaviour {
	
	public Camera Cam;
	private float FirstZoom;
	public float TargetZoom;
	public float ZoomInSpeed;
	
	public float ZoomOutSpeed;
	
	public float MoveSpeed;
	
	public float WaitTime;
	
	public bool once=true;
	
	public List<objClass> ObjectsToDisable = new List<objClass>();
	public GameObject Key;
	
	IEnumerator OnMouseDown(){
	// A later click finds the zoom under way and starts no other loop.
	if(!once) yield break;
	once = false;
	FirstZoom = Cam.orthographicSize;
	
	var Firstpos = Cam.transform.position;
	var Target = transform.position;
		Target.y += 2;
		do{
		
		// Lerping by a per-frame fraction eases out: with ZoomInSpeed 1 at 60 fps, each step
		// closes about 3% of the remaining gap, nearing TargetZoom without reaching it.
		Cam.orthographicSize = Mathf.Lerp (Cam.orthographicSize,TargetZoom,ZoomInSpeed*Time.deltaTime*2);
		Cam.transform.position = Vector3.Lerp (Cam.transform.position,Target,MoveSpeed*Time.deltaTime*2);
		
		yield return new WaitForSeconds(0.01f);
		}while(true);
	}
	
	/// <summary>
	/// Activates each listed object and skips missing ones.
	/// </summary>
	void OnDestroy(){
	
	foreach(var go in ObjectsToDisable)
			if(go.Obj2Disable) go.Obj2Disable.SetActive(true);

	}
}
