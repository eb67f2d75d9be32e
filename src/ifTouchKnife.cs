/*
 * Each click sets HaveKnife on the ifTouch133 component of Door133.
 */
using UnityEngine;

[System.Serializable]
public class ifTouchKnife : MonoBehaviour {

	public GameObject Door133;

	 void OnMouseDown () {

	 Door133.GetComponent<ifTouch133>().HaveKnife = true;
	}
}
