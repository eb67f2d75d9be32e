/*
 * Hurt adds HurtAmount to the Health of the object tagged Player, so a negative amount lowers it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class JinMiniGame : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	}

	public virtual  void Hurt (int HurtAmount ) {
		GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthController>().Health = GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthController>().Health + HurtAmount;
	}
}
