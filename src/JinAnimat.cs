/*
 * Queues three clips. While the run clip plays, it steps left by speed each pass until x reaches
 * 3.236634. After 450 passes it hands over to JinMain and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class JinAnimat : MonoBehaviour
{
	public  float  speed ;
	public  GameObject  JinMain ;
	private  bool  once = true;
	public int timer;
	
	public virtual IEnumerator Start ()
	{
		animation.PlayQueued ("JinGoUp");
		animation.PlayQueued ("JinCinematicA");
		animation.PlayQueued ("JinRun");
		while(true){
			if (animation.IsPlaying ("JinRun")){
				if (transform.position.x > 3.236634f)
				{
					Vector3 localPos = transform.localPosition;
					localPos.x = localPos.x - speed;
					transform.localPosition = localPos;
				}
			}
			timer = timer + 1;
			// Each pass waits at least 0.01 seconds and one frame, so the handover comes after at
			// least 4.5 seconds.
			if(timer > 450)
			{
				JinMain.SetActive (true);
				Destroy (this.gameObject);
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
}
