/*
 * At start, tints the sprite white only when PrefName is stored and its int equals PrefValue.
 * Otherwise the colour is left unchanged.
 */
using UnityEngine;

public class PlayerPrefItemFound : MonoBehaviour {
	public string PrefName;
	public int PrefValue;
	// Use this for initialization
	public virtual void Start () {
		if(PlayerPrefs.HasKey(PrefName) && PlayerPrefs.GetInt(PrefName) == PrefValue)
			((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color = Color.white;
	}
    
    public virtual void Main(){}
}
