/*
 * On the first click, swaps HomeDoor for HomeDoorOpen and shows Spark133; later clicks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ifTouchJinDead : MonoBehaviour {

	public GameObject HomeDoor;
	public GameObject HomeDoorOpen;
	public GameObject Spark133;
	private bool once = true;

	 void OnMouseDown () {

		if(once)
		{
			HomeDoor.SetActive(false);
			HomeDoorOpen.SetActive(true);
			Spark133.SetActive(true);
			once = false;
		}
		
	}
}
