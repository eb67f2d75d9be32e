using UnityEngine;

public class JinWillDie : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// PlayNow on both clips makes the second start right away, replacing the run.
		animation.PlayQueued("JinRun",QueueMode.PlayNow);
		animation.PlayQueued("JinInTrap",QueueMode.PlayNow);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
