/*
 * Each time the object is enabled, it stores PrefValue as an int under PrefName and saves prefs to
 * disk immediately.
 */
using UnityEngine;

public class PlayerPrefSetOnEnable : MonoBehaviour {
	public string PrefName;
    public int PrefValue;
	// Use this for initialization
	 public virtual void OnEnable () {
		PlayerPrefs.SetInt(PrefName,PrefValue);
        PlayerPrefs.Save();
	}
	 public virtual void  Main (){
	}
}
