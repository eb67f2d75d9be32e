/*
 * Each frame: with Health below 100, camera motion blur is set to Health/200 and shake to
 * Health/1500, so Health 50 gives 0.25 and about 0.033. With Health above 100, it shows GameOver
 * and disables JinMaker. Exactly 100 changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class HealthController : MonoBehaviour {
	
	//Health Controller
	
	public float Health;
	
	//counter
	public int JinKilled;
	public int GhostKilled;
	
	public GameObject GameOver;
	
	public GameObject JinMaker;
	
	public Camera MainCamera;
	

	public virtual void  Start (){
	
	
		


	}
	
	
	public virtual void  Update (){
		
		if (Health < 100){
			((MotionBlur)(MainCamera.GetComponent(typeof(MotionBlur)))).blurAmount = Health /200 ;
			((ShakyMove)(MainCamera.GetComponent(typeof(ShakyMove)))).ShakyAmount = Health /1500;
		}
		
		if (Health > 100){
			((ShakyMove)(MainCamera.GetComponent(typeof(ShakyMove)))).ShakyAmount = 0.01f;
			GameOver.SetActive(true);
			JinMaker.SetActive(false);
		}
		
	}
	
	
}
