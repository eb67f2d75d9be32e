/*
 * Scrolls this object upward at Speed units per second and loads the 04.Extra scene once its y
 * passes CreditExit or Escape is pressed.
 */
using UnityEngine;

[ System.Serializable ]
public class Credit : MonoBehaviour
{
	public float CreditExit; //最大距离
	public float Speed; //运动速度

	public void Update ()
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y + Speed * Time.deltaTime, transform.position.z); //上升
		if (transform.position.y > CreditExit || Input.GetKeyDown (KeyCode.Escape)) //当到达最大距离或按ESCAPE时
		Application.LoadLevel("04.Extra"); //加载“04.Extra”场景
	}
}
