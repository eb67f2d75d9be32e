/*
 * After a click and WaitBeforePick seconds, adds this object to the camera's Inventory as an item
 * named after the GameObject, with its description and icon. It then plays AudioPick, fades the
 * sprite out and destroys it.
 */
using UnityEngine;
using System.Collections;

public class PickObjTouch : MonoBehaviour {

	public string ItemDescription;
	
	public Texture icon;
	
	public Camera cam;
	
	public string AudioPick;
	
	public float WaitBeforePick;
	
	private bool once = true;
	
	
	IEnumerator OnMouseDown()
	{
	yield return new WaitForSeconds(WaitBeforePick);
	// The first pass clears once, so later passes and later clicks add nothing more.
	while(once){
	
	itemClass itemToAdd = new itemClass();
		cam.GetComponent<Inventory>().item.Add(itemToAdd);

		itemToAdd.itemName = gameObject.name;
		itemToAdd.itemDesc = ItemDescription;
		itemToAdd.itemIcon = icon;
		
		cam.GetComponent<Inventory>().adding = false;

		
		AudioController.Play (AudioPick);
		
		once = false;
		
		yield return new WaitForSeconds(0.1f);
	}
	
	while(true){
	
	Color col = GetComponent<SpriteRenderer>().color;
	// Starting from alpha 1, with one step per frame, the sprite fades in about a third of a
	// second.
	col.a -= 3 * Time.deltaTime; 
	GetComponent<SpriteRenderer>().color = col;
	
	if (GetComponent<SpriteRenderer>().color.a <0) 
	{Destroy(gameObject);}
	
	yield return new WaitForSeconds(0.01f);
	}
	
	}
}
