/*
 * On awake, stores PrefValue as a string under PrefName and saves prefs at once.
 */
using UnityEngine;

public class PlayerPrefsSet : MonoBehaviour {
        public string PrefName;
	    public string PrefValue;
	    public virtual void Awake () {
	   		PlayerPrefs.SetString(PrefName,PrefValue);
            PlayerPrefs.Save();
		}
	
	 public virtual void  Main (){
	}
}
