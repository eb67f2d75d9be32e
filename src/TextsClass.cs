using UnityEngine;

[ System.Serializable ]
public class TextsClass //先创建一个名字是TextsClass的类别
{
	public string Text; //文字
	public bool IsItFirstPerson; //是不是主角说话
	/// <summary>
	/// Position codes follow the 1 to 5 mapping below.
	/// </summary>
	public int FirstPersonPos; //第一个人在第一个对话气泡上的方位
	public int SecondPersonPos; //第二个人在第一个对话气泡上的方位
	//1=左屏,2=右屏,3=下屏,4=左下屏,5=右下屏
}
