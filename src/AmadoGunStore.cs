/*
 * Runs a store scene as three polling stages from Start, each checking the player's x position
 * every 0.01 s; the once flag flips between stages to end one loop and enter the next.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AmadoGunStore : MonoBehaviour {

	public GameObject Player;

	public GameObject Scar;

	public GameObject Doors;

	public GameObject wait;

	private bool once;

	 IEnumerator Start () {

		Doors.GetComponent<Animation>().Play("AmadoInStore");
		while(!once)
		{
			if(Player.transform.position.x < transform.position.x)
			{
				GetComponent<Dialogue>().enabled = true;
				once = true;
			}
			yield return new WaitForSeconds(0.01f);
		}

		
		// Fires when the player is more than 0.5 units right of this object; the 2 s and 30 s
		// waits make this stage last at least 32 s.
		while(once)
		{
			if(Player.transform.position.x > transform.position.x+0.5f)
			{

				Player.GetComponent<PointGo2>().DisableWalking = true;
				wait.SetActive(true);

				yield return new WaitForSeconds(2);

				Doors.GetComponent<Animation>().Play("GunDoorOpen");


				yield return new WaitForSeconds(30);
				Player.GetComponent<PointGo2>().FacingRight = true;
				Scar.SetActive(false);
				once = false;
			}


			yield return new WaitForSeconds(0.01f);
		}

		while(!once)
		{
			if(Player.transform.position.x < -107.2f)
			{
				Player.GetComponent<PointGo2>().DisableWalking = true;
				Vector3 playerPosition = Player.transform.position;
				// Snapping x to -107.53 puts the player 0.33 units past the trigger line before
				// the hurt animation plays.
				playerPosition.x = -107.53f;
				Player.transform.position = playerPosition;

				Doors.GetComponent<Animation>().Play("AmadoGetHurt");

				Player.GetComponent<Animator>().SetInteger("Position", 14);

				once=true;

			}
			yield return new WaitForSeconds(0.01f);
		}

	}


}
