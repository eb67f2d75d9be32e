using UnityEngine;
using System.Collections;
 
public class ShakyMove : MonoBehaviour
{
	public float ShakyAmount=1;
	public float speed=0.5f;
	private float FirstPos;
	private bool recorded;
     
    /// <summary>
    /// Starts a shake on each enable, and Start starts another; each replaces the loop before it.
    /// </summary>
    void OnEnable()
	{
		StopAllCoroutines();
		StartCoroutine(Shake());
	}
	 
	void Start()
    {
	StopAllCoroutines();
	StartCoroutine(Shake());
	}
	

	IEnumerator Shake()
	{
	
		// Jitters y within ShakyAmount of the height recorded before the first shake.
		if (!recorded)
		FirstPos = transform.position.y;
		recorded = true;
		while(true){
		Vector3 pos = transform.position;
		pos.y = Random.Range(FirstPos-ShakyAmount ,FirstPos+ShakyAmount);
		transform.position = pos;
		yield return new WaitForSeconds(Random.Range (0.001f, speed));
		}
		
	}
}
