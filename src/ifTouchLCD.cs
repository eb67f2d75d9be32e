/*
 * Uses a selected inventory item on this object: while the inventory's NeedName matches
 * ObjNeedName and an item is selected, it polls until the player is within 0.5 units and
 * mid-animation, then marks the item for removal, disables the pause menu and hides the text. A
 * second loop then toggles the listed objects and may destroy this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchLCD : MonoBehaviour {

	public GameObject Player;

	public Camera CamToActive;
	public GameObject MainCamera;

	public GameObject[] ObjToActive;
	public GameObject[] ObjToDeactive;

	public string ObjNeedName;
	public bool SelfDestroy;
	private bool once;

	private int i = 0;
	private int j = 0;

	 IEnumerator OnMouseDown () {

		if (MainCamera)
		{
		while ( (MainCamera.GetComponent<Inventory>().NeedName == ObjNeedName) && (once == false) && (MainCamera.GetComponent<Inventory>().selected) )
		{
					if(Mathf.Abs(Player.transform.position.x-transform.position.x) >= 0.5f)
					{
						
					}
					else if(Player.GetComponent<PointGo2>().MidAnimation)
					{
						MainCamera.GetComponent<Inventory>().removing = true;
						MainCamera.GetComponent<TouchPauseMenu>().enabled = false;

							MainCamera.GetComponent<Type>().ShowText = false;

							once = true;
					}
			yield return new WaitForSeconds(0.01f);
		}
		}
		
		while (once == true)
		{

		if(CamToActive)
				CamToActive.active = true;

		i=0;
		while (i < ObjToActive.Length)
		{
			if(ObjToActive[i])
				ObjToActive[i].SetActive(true);
			i++;
		}
		j=0;
		while (j < ObjToDeactive.Length)
		{
			if(ObjToDeactive[j])
				ObjToDeactive[j].SetActive(false);
			j++;
		}

		yield return new WaitForSeconds(0.5f);

		// Both counters equal their array lengths after the loops above, so only SelfDestroy
		// decides.
		if(i == ObjToActive.Length && j == ObjToDeactive.Length && SelfDestroy)
			Destroy(gameObject);
		once = false;

					yield return new WaitForSeconds(0.1f);}
		
	}
	

}
