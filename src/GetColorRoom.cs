/*
 * At start, finds the nearest floor-tagged object and copies its red, green and blue onto every
 * sprite on this object and its children, except objects named Eye, Eyes or ex. Each sprite keeps
 * its own alpha.
 */
using UnityEngine;

[System.Serializable]
public class GetColorRoom : MonoBehaviour {
	
	
	
	private bool once;

	
	private float rr;
	private float gg;
	private float bb;
	private float aa;
	public virtual void Start () {
	
	
	room();
	}
	
	public virtual void room()
	{
		
		// With no floor object, rr, gg and bb stay at 0, so the sprites below turn black with
		// their alpha kept. The nearest-floor search is repeated for each channel read.
		if (GetClosestObject("floor")){
		
		
		rr = ((SpriteRenderer)(GetClosestObject("floor").GetComponent(typeof(SpriteRenderer)))).color.r;
		gg = ((SpriteRenderer)(GetClosestObject("floor").GetComponent(typeof(SpriteRenderer)))).color.g;
		bb = ((SpriteRenderer)(GetClosestObject("floor").GetComponent(typeof(SpriteRenderer)))).color.b;
		
		}
		
		foreach(SpriteRenderer sr in this.gameObject.GetComponentsInChildren<SpriteRenderer>()) 
		{ if (sr.gameObject.name!= "Eye" && sr.gameObject.name!= "Eyes" && sr.gameObject.name!= "ex")
			{ 
				
				// Color is a struct, so each channel is changed on a copy that is then written
				// back; alpha is never touched.
				Color c = sr.color;
                c.r = rr;
                sr.color = c;
                
                
                Color c2 = sr.color;
                c2.g = gg;
                sr.color = c2;
                
                Color c3 = sr.color;
                c3.b = bb;
                sr.color = c3;
            
				
			}}
	}
	
	
	/// <summary>
	/// Scans the objects tagged "floor" and keeps the one at the smallest 2D distance from this
	/// object. Because the test uses &lt;=, a tie goes to the later object in the array. Returns
	/// null when no such object exists.
	/// </summary>
	public virtual GameObject GetClosestObject(string tag) {
         
		GameObject[] go = null;
		
		if(GameObject.FindGameObjectsWithTag("floor")!= null){
		go = GameObject.FindGameObjectsWithTag("floor");	
		
		}
         GameObject closest = null;
         foreach (GameObject e in go) {
             if (!closest)
             closest = e;
             
             if (Vector2.Distance (this.transform.position, e.transform.position) <= Vector2.Distance(this.transform.position, closest.transform.position))
                closest = e;
             
         }
             return closest;
     }
	
}
