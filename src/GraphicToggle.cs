/*
 * Three methods that only print "low", "Mid" or "high" to the console.
 */
using UnityEngine;

[System.Serializable]
public class GraphicToggle : MonoBehaviour {
	
	public virtual void Low()
{
	print("low");
}	
	
	public virtual void Mid()
	{
		print("Mid");
	}
	
	
	
	public virtual void High(){
	print("high");
		
	}
	
}
