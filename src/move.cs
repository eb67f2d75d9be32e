/*
 * Slides the object 0.01 units along x each frame, so its speed follows the frame rate.
 */
using UnityEngine;
[System.Serializable]
public class move : MonoBehaviour 
{
	public void Start () 
	{

	}
	
	public void Update () 
	{
		transform.position = new Vector3 (transform.position.x + 0.01f, transform.position.y, transform.position.z); 
	}
}
