/*
 * Switches objects or named Behaviour components on and off the first time this object's collider
 * is clicked. IsItAComponent picks the mode: whole GameObjects through SetActive, or the
 * components named in the arrays, looked up on ObjectToActive and ObjectToDeactive.
 */
using UnityEngine;
[System.Serializable]
public class ActiveIfTouch : MonoBehaviour {
	public bool IsItAComponent;
	public GameObject ObjectToActive;
	public GameObject ObjectToDeactive;
	public string [] ComponentToActive;
	public string [] ComponentToDeactive;
	bool once;
	
	public ActiveIfTouch()
	{
		once = true;
	}
	
		public void OnMouseDown () {
		if (once)
		{
		
			if ( IsItAComponent == false)
		{
				if (ObjectToActive != null)
		{
					ObjectToActive.SetActive(true);
		}
					
				if (ObjectToDeactive != null)
		{
					ObjectToDeactive.SetActive(false);
		}
		}
		else
		{
					
				for(int a = 0 ;  a < ComponentToActive.Length ; a++)
		{
						
					if (ObjectToActive != null)
		{
						(ObjectToActive.GetComponent(ComponentToActive[a]) as Behaviour).enabled = true;
		}
					
		}	
						
				for(int b = 0 ;  b < ComponentToDeactive.Length ; b++)
		{
						
					if (ObjectToDeactive != null)
		{	
							
						(ObjectToDeactive.GetComponent(ComponentToDeactive[b]) as Behaviour).enabled = false;
		}	
					
		}
		}
	
			// Clearing once makes every later click do nothing.
			once = false;
		}
	}
}
