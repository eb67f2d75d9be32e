/*
 * Drives the camera from a list of half-second tick windows, using the same timing as the other
 * cutscene scripts. An active entry sets the zoom target and speed, and either puts its YPosition
 * into CameraFollow.Height or sets a fixed x,y target. On the first frame after once is re-armed,
 * it enables or disables CameraFollow. A follow entry also overwrites its own XPosition with the
 * camera's current x. After the scan, the position and orthographic size move toward the stored
 * targets.
 */
using UnityEngine;
using System.Collections.Generic;

[ System.Serializable ]
public class CameraClass //先创建一个名字是CameraClass的类别
{
	public int StartTime; //开始时间
	public int EndTime; //结束时间
	public float XPosition; //物体的x定位
	public float YPosition; //物体的y定位
	public float MoveSpeed; //物体的运动速度
	public float targetZoom; //目标距离
	public float ZoomSpeed; //距离改变率
	public bool follow; //摄像头跟随状态
}

[ System.Serializable ]
public class CutSceneCamera : MonoBehaviour //把这个代码attach在你想要用的物体的组件上
{
	private Camera cam; //摄像机
	
	public List <CameraClass> Cinematic=new List<CameraClass>(); //建一个能装下许多CameraClass类自定义内容的列表
	
	private float ZoomSpeed; //距离改变率
	private float targetZooming; //目标距离
	public int Timer; //计时器
	private float speed; //运动速度
	private float startTime; //开始时间
	private bool once = true; //执行一次
	private int i; //序号,用于循环Cinematic列表里的内容
	private Vector3 target; //目标位置

	private bool bul;
	
	void Start ()
	{
		startTime = Time.time; //游戏开始的时间为起始时间
	}

	void Update ()
	{
		Camera cam = GetComponent<Camera>(); //让代码知道要控制的摄像机
		Timer = (int)((Time.time - startTime)*2); //计时器读取的时间,那个2是计时速度,数字越大,速度越快
		Vector3 myPosition = transform.position; //取得摄像机的定位
		float camSize = cam.orthographicSize; //取得摄像机的距离
		for (i=0;i<Cinematic.Count;i++) //开启一个循环,从0开始,反复次数数是CameraClass的列表的数目
		{ //不断刷新摄像机的坐标,距离
			if(Cinematic[i].StartTime <= Timer && Cinematic[i].EndTime > Timer)	//如果开始时间小于等于计时器计到的时间,并且结束时间大于计时器计到的时间...
			{
				targetZooming = Cinematic[i].targetZoom;
				// A follow entry leaves target as the last fixed entry set it.
				if(Cinematic[i].follow == true) 
					GetComponent<CameraFollow>().Height = Cinematic[i].YPosition; //则摄像机跟随角色
				else
					target = new Vector3(Cinematic[i].XPosition, Cinematic[i].YPosition, transform.position.z); //则摄像机去固定位置
				ZoomSpeed = Cinematic[i].ZoomSpeed; //距离变动速度
				speed = Cinematic[i].MoveSpeed * Time.deltaTime; //运动速度
				if(once == true)
				{ //执行以下命令
					once = false;
					if(Cinematic[i].follow == true)
					{
					if(GetComponent<CameraFollow>())GetComponent<CameraFollow>().enabled = true; //则允许摄像头跟随玩家移动
						// Entries are class instances, so this change stays in the list for the
						// rest of the run.
						Cinematic[i].XPosition = cam.transform.position.x;
					}
						else
						{
					if(GetComponent<CameraFollow>()) GetComponent<CameraFollow>().enabled = false; //则不允许摄像头跟随玩家移动
						}
				}
			}
			// Re-arms the first-frame setup for any entry that starts on this same tick later in
			// the loop.
			if(Cinematic[i].EndTime == Timer) //若结束时间==计时器时间...
			once = true;
		}		
		// speed already includes deltaTime, so MoveSpeed is in units per second.
		transform.position = Vector3.MoveTowards(myPosition, target, speed); //摄像机的坐标变化
		// For example, size 5, targetZoom 3 and ZoomSpeed 2 change by 2 units per second and reach
		// 3 after 1 s.
		cam.orthographicSize = Mathf.MoveTowards(camSize, targetZooming, ZoomSpeed * Time.deltaTime); //摄像机距离变动
		if(target.x - myPosition.x < 0.1f)
		bul = true; else bul = false;
	}
}
