/*
 * On each enable, appends a new item with this name, description and icon to the Inventory on cam,
 * then clears that inventory's adding flag.
 */
using UnityEngine;
[System.Serializable]
public class AddItemOnEnable : MonoBehaviour {
	public string ObjectName;
	public string ItemDescription;
	public Texture icon;
	public Camera cam;
	
	public void OnEnable()
	{
		itemClass newItem = new itemClass();
		(cam.GetComponent(typeof(Inventory)) as Inventory).item.Add(newItem);
		newItem.itemName = ObjectName;
		newItem.itemDesc = ItemDescription;
		newItem.itemIcon = icon;
		(cam.GetComponent(typeof(Inventory)) as Inventory).adding = false;
		
	}
}
