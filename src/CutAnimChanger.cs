/*
 * Writes a given number into the player's PointGo2.cutanim field.
 */
using UnityEngine;

[ System.Serializable ]
public class CutAnimChanger : MonoBehaviour
{
	public GameObject Player; //角色

	public void CutAnimSetter(int CutAnimNumber) //切换动画状态代码
	{
		Player.GetComponent<PointGo2>().cutanim = CutAnimNumber;
	}
}
