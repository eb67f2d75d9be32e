/*
 * Start and OnMouseDown have empty bodies, so the component has no effect.
 */
using UnityEngine;

[System.Serializable]
public class IfTouchRemove : MonoBehaviour {

public virtual void Start (){
	
}

public virtual void OnMouseDown()
{
	
}

}
