/*
 * On start, marks the cup as used on JinCtrl's JinController. Each frame after that, once this
 * object's x passes PointX, it shows the broken glass and its sound object and hides RedEye.
 */
using UnityEngine;

public class CupGlassBreake : MonoBehaviour {
	
	public float PointX;
	public GameObject BrokenGlass;
	public GameObject BrokenGlassSound;
	public GameObject RedEye;
	
	public GameObject JinCtrl;

	//if cup pass this point
	void Start()
	{
	JinCtrl.GetComponent<JinController>().CupUsed = true;

	}
	
	void Update () {
		
		if (transform.position.x > PointX){
		
		BrokenGlass.SetActive(true);
		BrokenGlassSound.SetActive(true);
		RedEye.SetActive(false);
		}
		
	
	
	}
	
	
}
