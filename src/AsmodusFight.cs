/*
 * Holds a fight-readiness flag and a private once flag, and declares no methods.
 */
using UnityEngine;

[System.Serializable]
public class AsmodusFight : MonoBehaviour {

	public bool OkForFight;
	private bool once = true;
}
