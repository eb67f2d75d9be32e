/*
 * Runs a chaser left at speed per pass. It starts a save one second in and a yell loop. If it gets
 * within 0.5 units right of the player, it freezes the player's PointGo2, plays the catch clip and
 * loads the game-over scene. Once past x −41, it jumps once to −52.34501. It also keeps the pause
 * menu disabled on every pass.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class JinWalker : MonoBehaviour
{
	public  float  speed ;
	public GameObject Player;
	private  bool  once = true;
	private bool once2 = true;
	
	public virtual IEnumerator save()
	{
		yield return new WaitForSeconds(1);
		LevelSerializer.SaveGame("Game");
		yield return new WaitForSeconds(4);
	}
	
	public virtual IEnumerator yell()
	{
		while(true)
		{
			AudioController.Play("yell", transform, 1, 0, 0);
			// The integer overload excludes the maximum, so yells are 7 to 11 seconds apart.
			yield return new WaitForSeconds(UnityEngine.Random.Range(7, 12));
		}
	}
	
	public virtual IEnumerator Start ()
	{
		animation.Play ("JinRun");
		StartCoroutine (save());
		StartCoroutine (yell());
		while(true){
			if (animation.IsPlaying ("JinRun")){
				    Vector3 localPos = transform.localPosition;
				    localPos.x = localPos.x - speed;
				    transform.localPosition = localPos;
			}
			// The flag makes the catch fire once during its 0.4-second wait before the scene load.
			if(transform.position.x < Player.transform.position.x + 0.5f && once == true)
			{
				(Player.GetComponent("PointGo2") as PointGo2).enabled = false;
				animation.Play("JinGetSinaA", PlayMode.StopSameLayer);
				once = false;
				yield return new WaitForSeconds(0.4f);
				Application.LoadLevel("08.GameOver");	
			}			
			if(transform.position.x < -41 && once2 == true)
			{
				Vector3 pos = transform.position;
				pos.x = -52.34501f;
				transform.position = pos;
				once2 = false;
			}
			// Camera.main is null-checked because it can be missing when no enabled main camera
			// exists.
			if(Camera.main && Camera.main.GetComponent<TouchPauseMenu>().enabled)
				Camera.main.GetComponent<TouchPauseMenu>().enabled = false;
			yield return new WaitForSeconds(0.01f);
		}
	}
}
