/*
 * Moves and rescales this object toward targets taken from the list entry whose half-second tick
 * window contains the current time. The last active entry in the list wins. Position and scale
 * share one per-frame step of MoveSpeed times deltaTime.
 */
using UnityEngine;
using System.Collections.Generic;

[ System.Serializable ]
public class objectClass //先创建一个名字是objectClass的类别
{
	public int StartTime; //开始时间
	public int EndTime; //结束时间
	public float XPosition; //物体的x定位
	public float YPosition; //物体的y定位
	public float XScale; //物体的x尺寸
	public float YScale; //物体的y尺寸
	public float MoveSpeed; //物体的运动速度
}

[ System.Serializable ]
public class CutSceneObject : MonoBehaviour //把这个代码attach在你想要用的物体的组件上
{
    public List <objectClass> Cinematic=new List<objectClass>(); //建一个能装下许多objectClass类自定义内容的列表
    public int Timer; //计时器
	private float speed; //运动速度
	private float startTime; //开始时间
	private bool once = true; //执行一次
	private int i; //序号,用于循环Cinematic列表里的内容
	private Vector3 target; //目标
	private Vector3 targetScale; //目标尺寸

	private bool bul;
	
	void Start ()
	{
		startTime = Time.time; //游戏开始的时间为起始时间
	}

	void Update ()
	{
		// Ticks are half-seconds, so 2.6 s after Start gives tick 5.
		Timer = (int)((Time.time - startTime)*2); //计时器读取的时间,那个2是计时速度,数字越大,速度越快
		Vector3 myPosition = transform.position; //取得物体的定位
		Vector3 myScale = transform.localScale; //取得物体的变化
		for (i=0;i<Cinematic.Count;i++) //开启一个循环,从0开始,反复次数数是objectClass的列表的数目
		{ //不断刷新物体的坐标,尺寸
			if(Cinematic[i].StartTime <= Timer && Cinematic[i].EndTime > Timer)	//如果开始时间小于等于计时器计到的时间,并且结束时间大于计时器计到的时间...
			{
				target = new Vector3(Cinematic[i].XPosition, Cinematic[i].YPosition, transform.position.z);
				// The z target is 0, so z scale also shrinks toward 0 at the same rate.
				targetScale = new Vector3(Cinematic[i].XScale, Cinematic[i].YScale, 0);
				speed = Cinematic[i].MoveSpeed * Time.deltaTime;
				if(once == true)
					once = false;
			}
			if(Cinematic[i].EndTime == Timer) //若结束时间==计时器时间...
			once = true; //...执行以下命令
		}		
		transform.position = Vector3.MoveTowards(myPosition, target, speed); //物体坐标变动
		// The same step used for position applies to every scale axis. With MoveSpeed 1, scale
		// changes 1 unit per second.
		transform.localScale = Vector3.MoveTowards(myScale, targetScale, speed); //物体尺寸变动
		if(target.x - myPosition.x < 0.1f)
		bul = true; else bul = false;
	}
}
