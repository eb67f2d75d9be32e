/*
 * Logs a message when the object's collider is clicked.
 */
using UnityEngine;
[System.Serializable]
public class ifTouchDoSomething : MonoBehaviour {


	void Start() {

				
	}


	void OnMouseDown () {
		Debug.Log ("test");
	}
}
