using UnityEngine;
/// <summary>
/// Both callbacks are empty.
/// </summary>
[System.Serializable]
public class BazarIntent : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
