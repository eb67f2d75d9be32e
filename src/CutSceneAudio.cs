using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ System.Serializable ]
public class AudioClass //先创建一个名字是AudioClass的类别
{
	public int StartTime; //开始时间
	public int EndTime; //结束时间
	public string SoundName; //音效名
	public float SoundVolume; //音量
	/// <summary>
	/// Used as the fade time passed to AudioController.Stop when Stop is set.
	/// </summary>
	public float FadeTime; //音量变化时间,如果是正数,则音量逐渐变大,反之变小
	public bool Stop; //用于表示要不要改变声音的音量,或关闭声音
}

[ System.Serializable ]
public class CutSceneAudio : MonoBehaviour //把这个代码attach在你想要用的物体的组件上
{	
	public List <AudioClass> Cinematic=new List<AudioClass>(); //建一个能装下许多AudioClass类自定义内容的列表
	public int Timer; //计时器
	private float startTime; //开始时间
	private bool once = true; //执行一次
	private int i; //序号,用于循环Cinematic列表里的内容
	
	void Start ()
	{
		startTime = Time.time; //游戏开始的时间为起始时间
	}

	void Update ()
	{
		Timer = (int)((Time.time - startTime)*2); //计时器读取的时间,那个2是计时速度,数字越大,速度越快
		bool armed = once; // Read once a frame, so entries due on the same tick all run.
		for (i=0;i<Cinematic.Count;i++) //开启一个循环,从0开始,反复次数数是AudioClass的列表的数目
		{		
			// Equality on the tick means a sound starts only if a frame falls in its half-second
			// tick while once is armed.
			if(Cinematic[i].StartTime == Timer && armed == true)
			{ //若开始时间==计时器时间...
				once = false; //只执行一次
				AudioController.Play(Cinematic[i].SoundName, Cinematic[i].SoundVolume, 0, 0);	//一行执行以下命令
				// One shared once flag blocks every other start or stop in the later frames of
				// the half-second tick after any one fires.
				StartCoroutine(Timerstart());
			}
			if(Cinematic[i].EndTime == Timer && armed == true)
			{ //若结束时间==计时器时间...
			// Only a stop clears once, as Timerend re-arms it once the tick is over.
			if(Cinematic[i].Stop == true) //如果Stop==真
			{
				once = false; //只执行一次
				AudioController.Stop(Cinematic[i].SoundName, Cinematic[i].FadeTime); //...一行执行以下命令
				StartCoroutine(Timerend());
			}
			}
		}
	}

	public IEnumerator Timerstart()
	{
		yield return new WaitForSeconds(0.5f);
		once = true;
	}

	public IEnumerator Timerend()
	{
		yield return new WaitForSeconds(0.5f);
		once = true;
	}
}
