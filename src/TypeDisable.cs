/*
 * On start, turns off ShowText on the main camera's Type component, if a main camera exists.
 */
using UnityEngine;

public class TypeDisable : MonoBehaviour
{
	void Start() {
	
	if (Camera.main) Camera.main.GetComponent<Type>().ShowText = false;
	}
	
}
