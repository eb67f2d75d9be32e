/*
 * Switches objects or named Behaviour components on and off, only the first time this component is
 * enabled. IsItAComponent picks the mode: whole GameObjects through SetActive, or the components
 * named in the two string arrays, looked up on ObjectToActive and ObjectToDeactive.
 */
using UnityEngine;
[System.Serializable]
public class ActivComOnEnable : MonoBehaviour {
	public bool IsItAComponent;
	public GameObject ObjectToActive;
	public GameObject ObjectToDeactive;
	public string [] ComponentToActive;
	public string [] ComponentToDeactive;
	bool once;
	
	public ActivComOnEnable() {
		once = true;

	}
	public void OnEnable () {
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
	
			// Clearing once turns every later OnEnable into a no-op, even after the object is
			// disabled and enabled again.
			once = false;
		}
	}
}
