/*
 * While the left mouse button is held, AddPoint runs every 0.1 s to append the cursor's world
 * position to myPoints, and Update copies that array into the LineRenderer each frame; releasing
 * stops sampling and clears the line.
 */
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(LineRenderer))]
public class LineDraw : MonoBehaviour {
	public LineRenderer lineRenderer;
	public Vector3[] myPoints;

	void Start () {
		lineRenderer = GetComponent(typeof(LineRenderer)) as LineRenderer;
		lineRenderer.SetWidth(0.2F, 0.2F);
	}
	void Update () {
		
		if (myPoints != null)	{
			lineRenderer.SetVertexCount(myPoints.Length);
			for (var i = 0; i < myPoints.Length; i++) {
				lineRenderer.SetPosition(i, myPoints[i]);
			}
		} else {
			lineRenderer.SetVertexCount(0);
		}
		
		if (Input.GetMouseButtonDown(0)) {
		    InvokeRepeating("AddPoint", 0.1F, 0.1F);
		}
		if (Input.GetMouseButtonUp(0)) {
		    CancelInvoke();
		    myPoints = null;
		}

	}

	void AddPoint () {
		Vector3[] newPoint = null; int listindex = 0;
		if (myPoints == null) {
			newPoint = new Vector3[1];
		} else {
			newPoint = new Vector3[myPoints.Length + 1];
			// Leaves listindex at the old length, so the new point fills the last slot; with no
			// points it stays 0.
			for (listindex = 0; listindex < myPoints.Length; listindex++) {
				newPoint[listindex] = myPoints[listindex];
			}
		}
		var mousePos = Input.mousePosition;
		// Puts the point 10 units in front of the camera.
		mousePos.z = 10;
		newPoint[listindex] = camera.ScreenToWorldPoint(mousePos);
		myPoints = new Vector3[newPoint.Length];
		for (listindex = 0; listindex < myPoints.Length; listindex++) {
			myPoints[listindex] = newPoint[listindex];
		}
		
	}
}
