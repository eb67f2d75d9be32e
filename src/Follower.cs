/*
 * While Following is set, eases this object each frame toward Target's x and Target's y minus
 * Height, with z fixed at 0. A larger dampTime closes the gap faster.
 */
using UnityEngine;

[System.Serializable]
public class Follower : MonoBehaviour {

	
	public bool Following = true;
	
	public float dampTime = 0.3f;

	public Transform Target;
	
	public float Height = 0;
	
	private Vector3 point;
	private Vector3 delta;
	private Vector3 destination;
	private float speed;
	
	

	
	
	public virtual void  Update (){
       
       		if (Following)
       
	transform.position = Vector3.Lerp(transform.position, new Vector3(Target.position.x, Target.position.y - Height, 0f), Time.deltaTime * dampTime);
	
	}
	
	
}
