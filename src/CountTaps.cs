/*
 * Counts taps on this object and, once exactly MaxTaps arrive with no gap longer than MaxTime
 * seconds, moves the Player between two fixed positions. OnMouseDown adds a tap, plays AudioName
 * and zeroes timer, and Update advances timer while taps are pending. DoTheTask picks the
 * destination by the Player's height, switches objects and cameras, and destroys this object one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class CountTaps : MonoBehaviour 
{
	public int MaxTaps;
	public float MaxTime=1;
	
	public string AudioName;
	public string AudioPortName;
	public string AudioPortBack;
	
	public int Taps;
	public float timer;
	
	private bool again;
	private bool finished;
	
	public GameObject ObjToActive;
	public GameObject ObjToDeactive;
	
	public Camera CamToActive;
	
	public Camera MainCamera;
	public GameObject Player;
	
	
	/// <summary>
	/// Unity runs OnMouseDown as a coroutine here, so each click gets its own one-second wait.
	/// </summary>
	IEnumerator OnMouseDown(){
		
		if(!finished){
		AudioController.Play(AudioName);
		Taps++;
		timer=0;
		again=true;

			// The timer stops and after one second the count is checked again, so only an extra tap
			// in that second pushes Taps past MaxTaps and cancels the teleport.
			if (Taps == MaxTaps){
			again=false;
			yield return new WaitForSeconds(1);
				if (Taps == MaxTaps)
				StartCoroutine (DoTheTask());		
			}
		
		}
	
	}
	
	void Update () {
		if (Taps!=0 && again)		
		timer += 1*Time.deltaTime;
		
		// With timer held at 0 this only fires after a pending sequence stalls; with MaxTime 1, a
		// gap of 1.2 s since the last tap clears Taps.
		if (timer >MaxTime){
		Taps=0;
		timer=0;
		again = false;
		}
				
		}
	
	IEnumerator DoTheTask() {
		
		if (ObjToActive) ObjToActive.SetActive(true);
		if (ObjToDeactive) ObjToDeactive.SetActive(false);
		if (CamToActive) CamToActive.active=true;
		
		// Above y = -2 the Player drops to (-12.41, -16.55938) with AudioPortName; otherwise it
		// returns to (-12.66799, -0.0285027) with AudioPortBack.
		if(Player.transform.position.y > -2){
		
		if(MainCamera){
		MainCamera.GetComponent<Inventory>().Showing=false;
		MainCamera.GetComponent<TouchPauseMenu>().enabled = false;
		}
		Player.GetComponent<PointGo2>().cutanim = 6;
		AudioController.Play(AudioPortName);
		Vector3 pos = Player.transform.position;
		pos.x = -12.41f;
		Player.transform.position = pos;
		pos = Player.transform.position;
		pos.y = -16.55938f;
		Player.transform.position = pos;
		yield return new WaitForSeconds(1);
		Player.GetComponent<PointGo2>().cutanim = 0;
		Time.timeScale = 0.8f;
		Destroy(gameObject, 1);
		}
		else {
		if(MainCamera){
		MainCamera.GetComponent<Camera>().enabled = false;
		}	
		Player.GetComponent<PointGo2>().cutanim = 6;
		AudioController.Play(AudioPortBack);
		Vector3 pos = Player.transform.position;
		pos.x = -12.66799f;
		Player.transform.position = pos;
		pos = Player.transform.position;
		pos.y = -0.0285027f;
		Player.transform.position = pos;
		Time.timeScale = 1f;
		yield return new WaitForSeconds(1);
		Player.GetComponent<PointGo2>().cutanim = 0;
		Destroy(gameObject, 1);
		}
		// Set only after the one-second wait, so taps during it still count.
		finished = true;
	
	}
}
