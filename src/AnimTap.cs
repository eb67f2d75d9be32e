/*
 * Runs a tap-to-push minigame. A click starts a coroutine that waits until the player is within
 * 0.5 units horizontally, then plays its cut animation and locks walking. Update freezes the
 * animator, and then each tap raises xx, which scrubs PlayerPush to xx/100. At 64 it plays
 * StatueMove and resumes the player. After 1.5 s it unlocks walking and removes this component.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class AnimTap : MonoBehaviour {
	
	public GameObject Player;
	public GameObject ObjToActive;
	bool once;
	bool once2;
	public float xx ;
	public int Timer;
	public float Power ;
	
	
	public AnimTap ()
	{
		xx = 33;
		Power = 15;
	}

	public IEnumerator OnMouseDown()
	{
		while (once == false)
		{
			if (Mathf.Abs(Player.transform.position.x - transform.position.x) < 0.5f)
			{
			(Player.GetComponent(typeof(Animator)) as Animator).SetInteger("CutAnim",8);
			(Player.GetComponent(typeof(Animator)) as Animator).speed = 1;
			(Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true;
			once = true;
			
			}
			
		yield return new WaitForSeconds (0.01f);
		}
	}
	
	// Update is called once per frame
	public void Update () {
	
	// Once the player's current state passes a third of its length, freeze the animator and switch
	// to the tapping phase.
	if ((Player.GetComponent(typeof(Animator)) as Animator).GetCurrentAnimatorStateInfo(0).normalizedTime > 0.33f && once == true)
	{
	(Player.GetComponent(typeof(Animator)) as Animator).speed = 0;
	once = false;
	once2 = true;
	}
	
	if (once2 == true)
	{
if (xx < 66)
{	
		Timer = (int)(Timer - 300 * Time.deltaTime);


		if ( Input.GetMouseButtonDown(0))
		{
			Timer = 100;
		xx += Power * Time.deltaTime;
		
	(Player.GetComponent(typeof(Animator)) as Animator).speed = 0.01f;
		
			}


// Between 32 and 65, xx leaks 0.5 per second while Timer is positive and 65 per second once it
// runs out. Timer drops 300 per second, so a tap's 100 lasts about a third of a second and
// reaching 64 takes steady tapping.
if (xx >= 32 && xx < 65)
{

if (Timer > 0)
{xx -= (0.5f * Time.deltaTime) ;}
if (Timer <= 0)
{xx -= (65 * Time.deltaTime) ;}

	
}


	(Player.GetComponent(typeof(Animator)) as Animator).Play("PlayerPush",-1,(xx/100));
}

	if (xx >= 64 && once2 == true)
	{
		once2 = false;
		(GetComponent(typeof(Animation)) as Animation).Play("StatueMove");
		if (ObjToActive != null)
		{
		ObjToActive.SetActive(true);
		}
		(Player.GetComponent(typeof(Animator)) as Animator).speed = 1;
		(Player.GetComponent(typeof(Animator)) as Animator).Play("PlayerPush",-1,0.66f);
		StartCoroutine(DoIt());
	}
	
	}
	}
	
	public IEnumerator  DoIt() {
	yield return new WaitForSeconds(1.5f);
		(Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = false;
		(Player.GetComponent(typeof(PointGo2)) as PointGo2).cutanim = 0;
		Destroy(this);
	}
}
