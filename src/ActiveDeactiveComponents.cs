/*
 * On each enable, turns on each Behaviour named in ComponentToActive on this GameObject, then
 * turns off each one in ComponentToDeactive, so a name in both lists ends disabled.
 */
using UnityEngine;
[System.Serializable]
public class ActiveDeactiveComponents : MonoBehaviour {
	public string [] ComponentToActive;
	public string [] ComponentToDeactive;

			
	public void OnEnable() {
		for(int a = 0 ;  a < ComponentToActive.Length ; a++)
		{
					
			(GetComponent(ComponentToActive[a]) as Behaviour).enabled = true;
		}									
		for(int b = 0 ;  b < ComponentToDeactive.Length ; b++)
		{					
			(GetComponent(ComponentToDeactive[b]) as Behaviour).enabled = false;
		}				
	}
}
