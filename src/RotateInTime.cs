/*
 * Waits RotStartTime in whole seconds and plays the "frame" sound once. It then turns the object
 * about z at RotateSpeed degrees per second until its z angle is 179 or less, and finally sets z
 * to exactly 180.
 */
using UnityEngine;
using System.Collections;

public class RotateInTime : MonoBehaviour 
{
	public float RotateSpeed=90;
	public float RotStartTime;

	public float timer;
	
	private bool once = true;
	
	IEnumerator Start () {
	
	// RotStartTime 2.5 counts 0, 1, 2 and so waits three seconds.
	while(timer <RotStartTime){
	timer++;
	yield return new WaitForSeconds(1);	
	}
	

	while(once){
	
	AudioController.Play ("frame");
	
	once = false;
	
	yield return new WaitForSeconds(0.1f);
	}
	
	while(transform.eulerAngles.z >179){
	transform.Rotate (Vector3.back, RotateSpeed * Time.deltaTime);
	
	yield return new WaitForSeconds(0.01f);	
	}
	
	// once is false here, so this runs one time and snaps z to 180, overriding any overshoot.
	while(!once){
	Vector3 angles = transform.eulerAngles;
	angles.z =180;
	transform.eulerAngles = angles;
	once = true;
	yield return new WaitForSeconds(0.01f);		
	}
	}
}
