/*
 * While this object's renderer is visible to any camera, keeps its x 0.2 units left of the
 * Player's, updating every 0.02 s. The loop ends after it becomes invisible.
 */
using UnityEngine;
using System.Collections;

public class InMirror : MonoBehaviour {
	
	public GameObject Player;
	private bool visible;

	void OnBecameVisible() {
		visible = true;
		StartCoroutine(doit());
        }
	
	void OnBecameInvisible() {
		visible = false;
        }
		
		IEnumerator doit(){
		while(visible){
			Vector3 pos = transform.position;
			pos.x = Player.transform.position.x -0.2f;
			transform.position = pos;
		
			yield return new WaitForSeconds(0.02f);
			}
		}
		
	
}
