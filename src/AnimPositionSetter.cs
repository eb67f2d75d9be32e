/*
 * At Start, writes AnimPosNumber to the Animator integer Position: on TargetObject's Animator when
 * one is assigned, otherwise on this object's.
 */
using UnityEngine;
[System.Serializable]
public class AnimPositionSetter : MonoBehaviour {
	public int AnimPosNumber;
	public GameObject TargetObject;
	
	public void Start () {
		if (TargetObject != null)
		{
			(TargetObject.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",AnimPosNumber);
		}
		else
		{
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position",AnimPosNumber);
		}
	}
}
