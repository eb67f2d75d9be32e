/*
 * A click swaps Hurted out for Killed, but only when both references are assigned.
 */
using UnityEngine;
using System;

[System.Serializable]
public class KillHurted : MonoBehaviour
{
	public  GameObject  Hurted ;
	public  GameObject  Killed ;

	public virtual void  OnMouseDown (){
		if(Hurted  &&  Killed ){
			Hurted .SetActive (false);
			Killed .SetActive (true);
		}
	}
}
