using UnityEngine;

/// <summary>
/// No methods: PickFinished changes only when another script sets it.
/// </summary>
[System.Serializable]
public class ObeliskUse1 : MonoBehaviour
{						//Call this script on the obelisk's camera
	public bool PickFinished;	//Set by ifTouchPlayAnim once the obelisk is picked up
}
