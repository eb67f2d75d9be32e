/*
 * In Awake, before any Start runs, appends a new item with this name, description and icon to the
 * Inventory on cam and clears its adding flag.
 */
using UnityEngine;
[System.Serializable]
public class AddItemsAtStart : MonoBehaviour {
	public string ObjectName;
	public string ItemDescription;
	public Texture icon;
	public Camera cam;
	
	public void Awake()
	{
		itemClass newItem = new itemClass();
		(cam.GetComponent(typeof(Inventory)) as Inventory).item.Add(newItem);
		newItem.itemName = ObjectName;
		newItem.itemDesc = ItemDescription;
		newItem.itemIcon = icon;
		(cam.GetComponent(typeof(Inventory)) as Inventory).adding = false;
		
	}
}
