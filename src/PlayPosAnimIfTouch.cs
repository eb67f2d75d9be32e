/*
 * When clicked, it polls every 0.1 s until the player is within 0.5 units horizontally and
 * mid-animation, then sets Animator Position to PosNumber and disables walking.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Objects))]
[RequireComponent (typeof (BoxCollider2D))]
public class PlayPosAnimIfTouch : MonoBehaviour {
	public GameObject Player;
	public int PosNumber;
	private bool once;
	
	 public virtual IEnumerator OnMouseDown () {
		while(!once)
		{
		    if(Mathf.Abs(Player.transform.position.x - transform.position.x) < 0.5f)
		    {
		    	if(Player.GetComponent<PointGo2>().MidAnimation == true)
		    	{
				  		GetComponent<Animator> ().SetInteger ("Position", PosNumber);
				  		Player.GetComponent<PointGo2>().DisableWalking = true;
				  		once = true;
		    	}
		    }
		    yield return new WaitForSeconds(0.1f);
		}
		// Waits until the current state's normalizedTime passes 1, meaning one full play. It then
		// restores Position 0 and walking, and once is reset so a later click can repeat the
		// sequence.
		while(once == true)
		{
		    if(GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 1)
		    {
                GetComponent<Animator> ().SetInteger ("Position", 0);
                Player.GetComponent<PointGo2>().DisableWalking = false;
				  		once = false;
		    }
		    yield return new WaitForSeconds(0.1f);
		}
	}
	
	 public virtual void  Main (){
	}
}
