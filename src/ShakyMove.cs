using UnityEngine;
using System.Collections;
 
public class ShakyMove : MonoBehaviour
{
	public float ShakyAmount=1;
	public float speed=0.5f;
	private float FirstPos;
     
    /// <summary>
    /// Starts a shake on each enable, and Start adds another, so the first activation runs two
    /// loops.
    /// </summary>
    void OnEnable()
	{
		StartCoroutine(Shake());
	}
	 
	void Start()
    {
	StartCoroutine(Shake());
	}
	

	IEnumerator Shake()
	{
	
		// Jitters y within ShakyAmount of the height recorded when the loop began.
		FirstPos = transform.position.y;
		while(true){
		Vector3 pos = transform.position;
		pos.y = Random.Range(FirstPos-ShakyAmount ,FirstPos+ShakyAmount);
		transform.position = pos;
		yield return new WaitForSeconds(Random.Range (0.001f, speed));
		}
		
	}
}
