/*
 * itemClass holds an entry's name, icon and description. Every half second, Inventory's coroutine
 * adds an entry if adding is set and PointGo2.hit is valid, copying the data from the hit object's
 * Objects component. OnGUI draws the slots in an 800×480 layout scaled to the screen, shows the
 * description of the clicked slot and highlights that slot. When removing is set, it removes that
 * slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class itemClass {
	public string itemName;
	public Texture itemIcon;
	public string itemDesc;
}

[System.Serializable]
public class Inventory : MonoBehaviour {

	public List<itemClass> item = new List<itemClass>();

	public Texture SelectedItem;

	private bool Guibul = false;
	private float timer;

	private string Text;
	public string NeedName;
	private float xxs;
	private float slotNum;
	public GUIStyle MySkin;

	public bool adding;
	public bool removing;
	public bool selected;

	private GameObject Player;

	public bool Showing = true;
 
 
	public virtual IEnumerator Start (){  
		Player = GameObject.Find("Player");	
		while(true){	
			if(PointGo2.hit && adding == true){
	
				itemClass itemToAdd = new itemClass();
				item.Add(itemToAdd);
	
				itemToAdd.itemName = PointGo2.hit.collider.name;
				itemToAdd.itemDesc = ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).itemDescription[0].itemDesc;
	
				itemToAdd.itemIcon = ((Objects)(GameObject.Find(PointGo2.hit.collider.name).GetComponent(typeof(Objects)))).itemIcon;
	
				adding = false;
			}
	
			yield return new WaitForSeconds(0.5f);
	
		}

	}

	public virtual void OnGUI(){
   
		if (Showing == true)
		{
		
			GUI.depth = -800;

			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800.0f, Screen.height / 480.0f), Vector2.zero);

		
			float SS = 0;
           
			// Slot i sits at x = 800 − 78·(i+1): the first slot is at 722, and each later slot is
			// 78 units further left.
			for (int i = 0; i < item.Count; i++){
				SS = SS - 78;

				if (GUI.Button(new Rect(800 + SS, 410, 64, 64), item[i].itemIcon, "")){
					selected = true;
					Text = PersianFix.Persian.Fix(item[i].itemDesc, 99);
					NeedName = item[i].itemName;
					slotNum = i;
					timer = 0;
					// xxs = i·78, so the highlight drawn at 722 − xxs lands exactly on slot i.
					xxs = i * 78;
				}
			}
  
			// timer gains frame time on each OnGUI call, and the description clears once timer
			// passes 6.
			if (Text != "")
			{timer = timer + 1 * Time.deltaTime;
	
			if (timer > 6)
			{Text = "";
			timer = 0;}
	
			}
	
			GUI.Label(new Rect(735, 369, 50, 50), Text, MySkin);
			//unselect
		
			if(selected == true){
			if(timer != 0)
			GUI.Box(new Rect(722 - xxs, 410, 64, 64), SelectedItem, "");
		
			if(timer == 0)
			selected = false;
			}
		
			if(Player && ((PointGo2)(Player.GetComponent(typeof(PointGo2)))).click == true){
		
				if (PointGo2.hit.collider == null)
				{Text = "";
				timer = 0;
		
				selected = false;}
		
				if (PointGo2.hit.collider != null)
				{
				Text = "";
				}
			}
		
		
			if (PointGo2.hit && removing == true){
				// slotNum is the last clicked slot, or 0 if no slot has been clicked yet.
				item.RemoveAt((int)slotNum);

				Text = "";
				selected = false;
				removing = false;
			}
	
		}
	}
}
