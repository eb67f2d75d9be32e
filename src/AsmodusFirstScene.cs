/*
 * Starts an encounter when the player walks right of this object: the CameraEndScene component
 * turns on, the player is pinned at x 72.18, Asmodus appears, and dialogue starts 15 seconds
 * later. A second loop then waits for that dialogue to finish and sets the animator Position of
 * Asmodus to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AsmodusFirstScene : MonoBehaviour {

	public GameObject Player;
	public GameObject Asmodus;
	private bool once = true;

	 IEnumerator Start () {

		while(once)
		{
			if(Player.transform.position.x > transform.position.x)
			{
				GetComponent<CameraEndScene>().enabled = true;

				Vector3 playerPosition = Player.transform.position;
				playerPosition.x = 72.18f;
				Player.transform.position = playerPosition;
				Player.GetComponent<PointGo2>().DisableWalking = true;
				Player.GetComponent<Animator>().SetInteger("Position", 5);
				Asmodus.SetActive(true);
				
				yield return new WaitForSeconds(15);
				GetComponent<Dialogue>().enabled = true;
				once = false;

			}
			yield return new WaitForSeconds(0.05f);
		}


		while(!once)
		{
			if(GetComponent<Dialogue>().Finished)
			{
				Asmodus.GetComponent<Animator>().SetInteger("Position", 1);
				once = true;
			}

			yield return new WaitForSeconds(0.01f);
		}

	}
}
