using UnityEngine;
using System.Collections;

[System.Serializable]
public class ifTouchHomeDoor : MonoBehaviour {

	public bool    FoundKey;
	public GameObject Player;

	public GameObject HomeDoorOpen;
	

	 IEnumerator OnMouseDown () {

		if (FoundKey)
		{
			while (true)
			{
				// The hero counts as close within 0.5 units of the door, on either side.
				if(Mathf.Abs(Player.transform.position.x-transform.position.x) >= 0.5f)
				{
				}
				else
				{
					Camera.main.GetComponent<Type>().ShowText = false;
					GetComponent<ObjectSimple>().enabled = false;
					HomeDoorOpen.SetActive(true);

						// The loop keeps running until destruction, so these steps repeat every
						// 0.01 s for half a second.
						Destroy (gameObject, 0.5f);
				}

				yield return new WaitForSeconds(0.01f);
		}
		
		}
	}
}
