/*
 * At start, tints the sprites of this object and its children with a floor-tagged object's colour,
 * but only if that floor's renderer is currently visible.
 */
using UnityEngine;

[System.Serializable]
public class GetColorPlayer : MonoBehaviour {
	
	public string Layer;

	public virtual void Start () {
	
	room();
	
	}
	
	public virtual void room()
	{
		foreach(SpriteRenderer sr in this.gameObject.GetComponentsInChildren<SpriteRenderer>())
	{
	if (GameObject.FindWithTag("floor") && GameObject.FindWithTag("floor").renderer.isVisible)
	sr.color=((SpriteRenderer)(GameObject.FindWithTag("floor").GetComponent(typeof(SpriteRenderer)))).color;
	}	
		
	}
	
}
