/*
 * Each 2D trigger entry runs a coroutine that only waits 0.2 seconds and then ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FallRigidBodyChecker : MonoBehaviour {
	
	
	public GameObject DustObject;
	public GameObject CrackedObjects;
	public float GroundY;
	
	public GameObject GroundObject;
	
	private bool once;
	
	
	
	public virtual IEnumerator OnTriggerEnter2D(Collider2D coll)
{
yield return new WaitForSeconds(0.2f);	
}
	
}
