/*
 * On start, copies the colour of ObjectToGetColor's SpriteRenderer onto every SpriteRenderer on
 * this object and its children, except objects named Except, Except2 or Except3. With
 * GetLayerOrder set, it also copies the sorting layer and sorting order.
 */
using UnityEngine;

[System.Serializable]
public class GetColorFrom : MonoBehaviour {
	
	public GameObject ObjectToGetColor;
	public bool GetLayerOrder;
	public string Except;
	public string Except2;
	public string Except3;
	
	public virtual void Start(){
		foreach(SpriteRenderer sr in this.gameObject.GetComponentsInChildren<SpriteRenderer>()) 
		    {if (sr.gameObject.name != Except && sr.gameObject.name != Except2 && sr.gameObject.name != Except3)
			{sr.color = ((SpriteRenderer)(ObjectToGetColor.GetComponent(typeof(SpriteRenderer)))).color;
			      if(GetLayerOrder){
			      sr.sortingLayerName = ((SpriteRenderer)(ObjectToGetColor.GetComponent(typeof(SpriteRenderer)))).sortingLayerName;
			      sr.sortingOrder = ((SpriteRenderer)(ObjectToGetColor.GetComponent(typeof(SpriteRenderer)))).sortingOrder;
				}
			} }
	}
}
