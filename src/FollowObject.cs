/*
 * Each frame, eases the camera toward a point that centres target[WhichOne] horizontally, with y
 * set to the target's y plus Height. The easing step is Time.deltaTime times CamSpeed.
 */
using UnityEngine;

[System.Serializable]
public class FollowObject : MonoBehaviour {

	
	public int WhichOne;
	
	public float CamSpeed = 0.3f;

	public Transform[] target;
	
	public float Height = 0;
	
	private Vector3 point;
	private Vector3 delta;
	private Vector3 destination;
	private float speed;
	

	

	public virtual void  Update (){
		// WhichOne must be a valid index into target.
		delta = target[WhichOne].position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));		
		destination = transform.position + delta;
		
	
	
	
destination.y = target[WhichOne].transform.position.y + Height;
		
		transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * CamSpeed);
	}
	
	
}
