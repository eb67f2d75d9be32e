/*
 * Loop sets the SinaDlook clip time to Frame × 0.0625 seconds, sixteen frames per second, so frame
 * 8 gives 0.5 seconds.
 */
using UnityEngine;
using System;


[System.Serializable]
public class KeepLoop : MonoBehaviour
{
	public virtual void  Loop (int  Frame ){
		animation["SinaDlook"].time = 0.0625f * Frame;
	}
}
