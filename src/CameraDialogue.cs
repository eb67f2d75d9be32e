/*
 * CameraClassD holds the settings for one camera shot, and CameraDialogue keeps a list of them.
 * Update reads only the first entry's MoveSpeed.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class CameraClassD
{
	public float XPosition;
	public float YPosition;
public float MoveSpeed;
public float targetZoom;
public float ZoomSpeed;

}
[System.Serializable]
public class CameraDialogue : MonoBehaviour {

	
	private Camera cam;
	public List<CameraClassD> CinematicD = new List<CameraClassD>();
	float ZoomSpeed;
	float targetZooming;
	float speed;
	Vector3 target ;
	Vector3 currentPosition;
	float CurrentZoom;

		public void Start () {

	}

public void Update () {

// Needs at least one entry in CinematicD, and reads it every frame.
speed = CinematicD[0].MoveSpeed;
// Moves on from where the camera stands by speed each frame.
transform.position = Vector3.MoveTowards(transform.position,new Vector3(2, 2, -2),speed);

}
}
