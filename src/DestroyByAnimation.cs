/*
 * Destroys this GameObject only when called with 1.
 */
using UnityEngine;

[ System.Serializable ]
public class DestroyByAnimation : MonoBehaviour
{
	public void Dest(int OkToDest) //摧毁动画代码,让动画最后一帧调用
	{
		if(OkToDest == 1) Destroy (gameObject);
	}
}
