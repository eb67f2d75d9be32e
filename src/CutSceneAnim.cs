/*
 * Each frame turns the time since Start into half-second ticks and scans every entry whose window
 * contains the tick. Each such entry loads position, scale and alpha targets with per-frame step
 * sizes, so when windows overlap the last one in the list wins. The shared once flag plays an
 * entry's animation only on the first matching frame, and any entry whose EndTime equals the tick
 * re-arms it. After the scan, the Move, Scale and Colors flags step the transform and material
 * alpha toward the targets. The targets persist after a window closes.
 */
using UnityEngine;
using System.Collections.Generic;

[ System.Serializable ]
public class animClass //先创建一个名字是animClass的类别
{
	public int StartTime; //开始时间
	public int EndTime; //结束时间
	public string AnimName; //动画名
	public float SpeedAnim; //动画速度
	public float XPosition; //物体的x定位
	public float YPosition; //物体的y定位
	public float MoveSpeed; //物体的运动速度
	public float XScale; //物体的x尺寸
	public float YScale; //物体的y尺寸
	public float ScaleSpeed; //物体的变化速度
	public float Alpha; //物体的透明度
	public float AlphaSpeed; //物体的褪色速度
}

[ System.Serializable ]
public class CutSceneAnim : MonoBehaviour //把这个代码attach在你想要用的物体的组件上
{
	public List <animClass> Cinematic=new List<animClass>(); //建一个能装下许多animClass类自定义内容的列表

	private Animator anim; //动画控制器
	private float Mspeed; //运动速度
	private float Sspeed; //变化速度
	private float Aspeed; //透明度变化速度
	    
	public int Timer; //计时器
	private float startTime; //开始时间
	private bool once = true; //执行一次
	private int i; //序号,用于循环Cinematic列表里的内容
	private Vector3 target;
	private Vector3 targetScale; //目标尺寸
	private float targetAlpha; //目标透明度

    //是否开启要改变的部分:
	public bool Move;
	public bool Scale;
	public bool Colors;
	private bool bul;
	
	void Start ()
	{       
		anim = GetComponent<Animator>();
		startTime = Time.time; //游戏开始的时间为起始时间
	}

	void Update ()
	{
		// Uses the bul value computed at the end of the previous frame, which is false on the
		// first frame.
		if(anim) anim.SetBool("Stop",bul);
		
		// For example, 3.7 s after Start gives 7.4, truncated to tick 7.
		Timer = (int)((Time.time - startTime)*2); //计时器读取的时间,那个2是计时速度,数字越大,速度越快
		Vector3 myPosition = transform.position; //取得物体的定位
		Vector3 myScale = transform.localScale; //取得物体的变化
		float myAlpha = 0f; //取得物体的alpha值
		if(GetComponent<Renderer>()) myAlpha  = GetComponent<Renderer>().material.color.a;
		for (i=0;i<Cinematic.Count;i++) //开启一个循环,从0开始,反复次数数是animClass的列表的数目
		{ //不断刷新物体的坐标,尺寸,透明度,alpha值



			// The window is half-open: StartTime 4 and EndTime 10 are active for ticks 4 to 9,
			// that is, from 2.0 s up to 5.0 s.
			if(Cinematic[i].StartTime <= Timer && Cinematic[i].EndTime > Timer)	//如果开始时间小于等于计时器计到的时间,并且结束时间大于计时器计到的时间...
			{
				target = new Vector3(Cinematic[i].XPosition, Cinematic[i].YPosition, transform.position.z);
				targetScale = new Vector3(Cinematic[i].XScale, Cinematic[i].YScale, transform.localScale.z);
				targetAlpha = Cinematic[i].Alpha;
				Mspeed = Cinematic[i].MoveSpeed * Time.deltaTime;
				Sspeed = Cinematic[i].ScaleSpeed * Time.deltaTime;
				Aspeed = Cinematic[i].AlphaSpeed * Time.deltaTime;
				if(once == true)
				{ //...执行以下命令
				if(anim)
				{					//一行执行以下命令


						anim.Play(Cinematic[i].AnimName,-1);
					// The animation is started and then cross-faded into over 0.1 on layer -1,
					// from its start.
					anim.CrossFade(Cinematic[i].AnimName, 0.1f, -1, 0);

					anim.speed = Cinematic[i].SpeedAnim;
				}
					once = false;
				}
			}
			// Because this re-arm happens inside the loop, a later entry starting on the same tick
			// plays that frame. An earlier entry starting on that tick plays on the next frame.
			if(Cinematic[i].EndTime == Timer) //若结束时间==计时器时间...
			once = true; //...执行以下命令
		}
		if(Move)	transform.position = Vector3.MoveTowards(myPosition, target, Mspeed);	//物体坐标变动	
		if(Scale)	transform.localScale = Vector3.MoveTowards(myScale, targetScale, Sspeed); //物体尺寸变动
		if(Colors)
		{
			float valpha = Mathf.MoveTowards(myAlpha, targetAlpha, Aspeed); //注意，alpha值的数值范围是0.0~1.0
			Color newColor = GetComponent<Renderer>().material.color;
			newColor.a = valpha;
			GetComponent<Renderer>().material.color = newColor;
		}
		// Also true whenever the target lies to the left of the object, since the difference is
		// then negative.
		if(target.x - myPosition.x < 0.1f)
		bul = true; else bul = false;
	}
}
