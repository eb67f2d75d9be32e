/*
 * On a mouse press on this object, waits until the player is within 0.5 units in x and PointGo2
 * reports MidAnimation, then freezes the player, stops the camera following, and steps the main
 * camera's orthographic size and y down toward this object. When the zoom and descent finish,
 * BackToNormal plays an optional sound, toggles two optional objects and restores following,
 * animation speed and walking. If EndByDialog is set and the Dialogue is not yet Finished, that
 * restore waits for the Dialogue to finish.
 */
using UnityEngine;
using System.Collections;

[ System.Serializable ]
public class ControlMainCameraAndPlayer : MonoBehaviour
{
	public GameObject MainCamera; //主摄像机
	public GameObject Player; //角色
	public GameObject ObjToActive; //激活物体
	public GameObject ObjToDeactive; //失活物体
	public float speed; //摄像机运动速度
	public bool EndByDialog; //是否通过对话结束摄像机运动
	public string AudioName; //音效名
	private Vector3 currentPosition; //摄像机当前位置

    public IEnumerator OnMouseDown() //鼠标按下,开头
    {
			bool yeBar = false;
				bool yeBar2 = false;
		while (!yeBar) { //当！yebar,真时...
		// Polled every 0.1 s, so the freeze can start up to about 0.1 s after the player arrives.
		if(Mathf.Abs(Player.transform.position.x - transform.position.x) < 0.5f && Player.GetComponent<PointGo2>().MidAnimation) //如果角色和物体的距离小于0.5且角色没有再走动
		{
			Player.GetComponent<PointGo2>().DisableWalking = true;
			// A tiny non-zero speed holds the current pose almost still instead of stopping the
			// Animator.
			Player.GetComponent<Animator>().speed = 0.001f; //角色动画减缓到不能播放
			MainCamera.GetComponent<CameraFollow>().Following = false; //摄像机关闭跟随角色
			yeBar = true;
		}
		yield return new WaitForSeconds(0.1f);
		}
				while (!yeBar2) { //当！yebar,真时...
		// Each step subtracts speed, and a step runs no more often than once a frame. For example,
		// with size 5 and speed 0.05 it takes 78 steps to drop to 1.1 or less, and shrinking then
		// stops.
		if(MainCamera.GetComponent<Camera>().orthographicSize > 1.1f) MainCamera.GetComponent<Camera>().orthographicSize = MainCamera.GetComponent<Camera>().orthographicSize - speed;//摄像机视距变小
		if(MainCamera.transform.position.y > transform.position.y)MainCamera.transform.position = MainCamera.transform.position = new Vector3(MainCamera.transform.position.x,MainCamera.transform.position.y - speed,MainCamera.transform.position.z); //摄像机定位y变小
		// The end test uses 1.2, above the 1.1 floor, so it is met once shrinking has stopped. It
		// also needs the camera to be strictly below this object's y.
		if(!yeBar2 && MainCamera.GetComponent<Camera>().orthographicSize < 1.2f)
		{
			if(MainCamera.transform.position.y < transform.position.y)
			{
				StartCoroutine(BackToNormal()); //启动摄像机运动结束时的coroutine
				yeBar2 = true;
			}
		}
		yield return new WaitForSeconds(0.01f);
	}
    }
	
	public IEnumerator BackToNormal() //摄像机回到正常运动结束时的coroutine
	{
		// An empty AudioName skips the sound.
		if(AudioName != string.Empty) AudioController.Play(AudioName, 1f, 0, 0); //如果音效名不为空,播放
		bool yebar = false;
		// On this branch, objects are toggled first, then following returns after 3 s and walking
		// after 2 more s.
		if(!EndByDialog || GetComponent<Dialogue>().Finished) //如果不是通过对话结束摄像机运动或者对话结束
		{
		if(ObjToActive) ObjToActive.SetActive(true); //如果要激活的物体存在,则激活之
		if(ObjToDeactive) ObjToDeactive.SetActive(false); //如果要失活的物体存在,则让其失活
		yield return new WaitForSeconds(3); //等3s
		MainCamera.GetComponent<CameraFollow>().Following = true; //让摄像机跟随角色
		Player.GetComponent<Animator>().speed = 0.5f;
		yield return new WaitForSeconds(2); //等2s
		Player.GetComponent<PointGo2>().DisableWalking = false; //角色重新可以动
		Player.GetComponent<Animator>().speed = 1; //角色动画速度正常
		} else { //如果通过对话结束摄像机运动
		// Checks Finished every 0.1 s. The objects are toggled only after the 2 s restore.
		while (!yebar) { //当！yebar,真时...
				if(GetComponent<Dialogue>().Finished) //如果对话结束了
				{
					MainCamera.GetComponent<CameraFollow>().Following = true;
					Player.GetComponent<Animator>().speed = 0.1f; //角色动画速度变慢可以动
					yield return new WaitForSeconds(1); //等1s
					Player.GetComponent<Animator>().speed = 1; //角色动画速度正常
					yield return new WaitForSeconds(1); //等1s
					Player.GetComponent<PointGo2>().DisableWalking = false; //角色重新可以动
					if(ObjToActive) ObjToActive.SetActive(true); //如果要激活的物体存在,则激活之
					if(ObjToDeactive) ObjToDeactive.SetActive(false); //如果要失活的物体存在,则让其失活
					yebar = true;
				}
				yield return new WaitForSeconds(0.1f);
				}
		}
	}
}
