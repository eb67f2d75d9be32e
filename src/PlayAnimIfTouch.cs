/*
 * When the object is clicked, it plays a legacy Animation clip once the player is within 0.5 units
 * horizontally and its PointGo2 reports MidAnimation. With StayStoped set, it instead starts
 * frozen on the clip's last frame.
 */
using UnityEngine;
using System.Collections;

public class PlayAnimIfTouch : MonoBehaviour {
	public GameObject Player;
	public string AnimationName;
	private bool once;
	public bool StayStoped;
	
	// Use this for initialization
	public virtual void  Awake(){
		if( StayStoped == true)
		{
			animation[AnimationName].speed = 0;
			animation[AnimationName].normalizedTime = 1;
			animation.Play(AnimationName);
		}
	}
	
	 public virtual IEnumerator  OnMouseDown () {
        if(StayStoped == false)
		for(;!once;)
		{
		    if(Mathf.Abs(Player.transform.position.x - transform.position.x) < 0.5f)
		    {
		    	if(((PointGo2) Player.GetComponent(typeof(PointGo2))).MidAnimation == true)
		    	{
				  		gameObject.animation.Play(AnimationName);
				  		StayStoped = true;
				  		once = true;
		    	}
		    }
		    yield return new WaitForSeconds(0.1f);
		}
	}
	
	 public virtual void  Main (){
	}
}
