/*
 * On awake, loads "00.Attention" when PrefName holds the string PrefValue, and "00-0.Episodes"
 * otherwise, including when the key is missing.
 */
using UnityEngine;

public class PlayerPrefsCheck : MonoBehaviour {
    public string PrefName;
	public string PrefValue;
    public virtual void Awake () {
		if(PlayerPrefs.HasKey(PrefName) && PlayerPrefs.GetString(PrefName) == PrefValue)
		    Application.LoadLevel ("00.Attention");
		else
		    Application.LoadLevel ("00-0.Episodes");
	}
	 public virtual void  Main (){
	}
}
