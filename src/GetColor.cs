using UnityEngine;

[System.Serializable]
public class GetColor : MonoBehaviour {

	public Layers Layer;
	public string Except;
	
	public virtual void Start()
	{
	
		
	
		foreach(SpriteRenderer sr in this.gameObject.GetComponentsInChildren<SpriteRenderer>()) 
		{  
		if(sr.gameObject){
			if(sr.gameObject.name != Except)
		sr.color = ((SpriteRenderer)(GameObject.Find("ColorController").GetComponent(typeof(SpriteRenderer)))).color;
		}
		
		// Sorting orders -20 and 20 keep their own layer instead of copying the controller's;
		// any other Layer is used by name.
		if(Layer == Layers.GetIt && sr.sortingOrder != -20 && sr.sortingOrder != 20)
			sr.sortingLayerName = ((SpriteRenderer)(GameObject.Find("ColorController").GetComponent(typeof(SpriteRenderer)))).sortingLayerName;
		else if(Layer != Layers.GetIt)
			sr.sortingLayerName = Layer.ToString();	
		}
	}
}
