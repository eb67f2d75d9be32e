/*
 * Starts a dialogue once the player passes this object, then tidies up when it ends. Start polls
 * every 0.1 s. First it waits until the player is above this y and past this x: to the right if
 * ComeFromLeft, to the left otherwise. It then sets the camera distance, locks walking and enables
 * Dialogue. Next it waits for Dialogue.Finished, resets the distance to 0, optionally unlocks
 * walking, activates ActiveNextDialog and deactivates this GameObject.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ActiveDialogIfPass : MonoBehaviour {
	public bool ComeFromLeft;
	public GameObject Player;
	public float CameraGoFar = -0.34f;
	public GameObject ActiveNextDialog;
	bool once;
	public bool EnableWalkAtEnd = true;
	
	
	public IEnumerator Start()
	{
		while (once == false)
		{
			
			if (ComeFromLeft)
			{
				
			if (Player.transform.position.x > transform.position.x)
			{
			if (Player.transform.position.y > transform.position.y)
			{
				
				
					(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Distance = CameraGoFar;
					(Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true;
					(GetComponent(typeof(Dialogue)) as MonoBehaviour).enabled = true;
					once = true;	
			}
			}
			}
			
			
			if (ComeFromLeft == false)
		{
				
			if (Player.transform.position.x < transform.position.x)
			{
			if (Player.transform.position.y > transform.position.y)
			{
				
				
					(Camera.main.GetComponent(typeof(CameraFollow)) as CameraFollow).Distance = CameraGoFar ;
					(Player.GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = true;
					(GetComponent(typeof(Dialogue)) as MonoBehaviour).enabled = true;
					once = true;	
			}
			}
			}
				
			yield return new WaitForSeconds(0.1f);
			
		}
		
		while (once)
		{
			if ((GetComponent(typeof(Dialogue)) as Dialogue).Finished)
		{
			(Camera.main.GetComponent("CameraFollow") as CameraFollow).Distance = 0;
			if (EnableWalkAtEnd == true)
		{
				(Player.GetComponent("PointGo2") as PointGo2).DisableWalking = false;
		}
				
				if (ActiveNextDialog != null)
		{
					ActiveNextDialog.SetActive(true);
		}
				yield return new WaitForSeconds(0.2f);
				// Deactivating the GameObject stops this coroutine at its next yield.
				gameObject.SetActive(false);
				
				
				
			once = false;
		}
				yield return new WaitForSeconds(0.1f);
		}
		}
		
}
