/*
 * Each frame until x reaches destinition, moves the object right and turns it about z, with both
 * speeds growing over time.
 */
using UnityEngine;

public class ScrollCamera : MonoBehaviour 
{
	public float destinition;
	public float MoveSpeed;
	public float RotSpeed;
	public float IncreaseSpeed;
	
	
	void Update () 
	{
		if(transform.position.x < destinition){
		
		Vector3 pos = transform.position;
		pos.x = transform.position.x + MoveSpeed * Time.deltaTime;
		transform.position = pos;
		
		// With IncreaseSpeed 8, each second adds 1 unit/s to MoveSpeed and 8 degrees/s to
		// RotSpeed.
		MoveSpeed = MoveSpeed + IncreaseSpeed/8 * Time.deltaTime;
		
		transform.Rotate (Vector3.back, RotSpeed * Time.deltaTime);
		
		RotSpeed = RotSpeed + IncreaseSpeed * Time.deltaTime;
		}
		
	
	}
}
