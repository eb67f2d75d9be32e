/*
 * At start, rewrites the attached UI Text's string through PersianFix.Persian.Fix with argument
 * 999.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersianUiText : MonoBehaviour
{


public virtual void Start()
    {
   	((Text) GetComponent(typeof(Text))).text = PersianFix.Persian.Fix(((Text) GetComponent(typeof(Text))).text, 999);
    }

	public virtual void  Main (){
	}
}
