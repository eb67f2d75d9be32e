/*
 * When clicked, moves the Player to OtherDoor's x position, keeping its y and z, once the player
 * is within 0.5 units.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Doors : MonoBehaviour
{
	public GameObject Player;

	public GameObject OtherDoor;

	private bool once = true;

	public virtual IEnumerator OnMouseDown()
	{
		// Polls every 0.01 s until the player comes close. Distance is taken in 2D, so z is
		// ignored. After the first move the flag stays false, so later clicks do nothing.
		while (once)
		{
			if (Vector2.Distance(Player.transform.position, transform.position) < 0.5f)
			{
				Vector3 position = Player.transform.position;
				position.x = OtherDoor.transform.position.x;
				Player.transform.position = position;
				once = false;
			}
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual void Main()
	{
	}
}
