/*
 * Pushes this rigidbody by device tilt, measured relative to a pose recorded by the on-screen
 * button. Calibration stores the inverse of the rotation that takes -Z onto the acceleration at
 * that moment. FixedUpdate passes each reading through that matrix before turning it into force.
 */
using UnityEngine;
[System.Serializable]
public class CallibrateAccl : MonoBehaviour {

	private Matrix4x4  calibrationMatrix;
	public void CalibrateAccelerometer() {
	Vector3   accel  =  Input.acceleration;

	// The inverse of this rotation maps the calibrated tilt back to (0,0,-1), so holding that pose
	// gives no x or y component.
	Quaternion   rotateQuaternion  =   Quaternion.FromToRotation(new Vector3(0,  0,  -1),  accel);
	Matrix4x4   matrix  =   Matrix4x4.TRS(Vector3.zero,  rotateQuaternion,  new Vector3(1,1,1));
	//Take  the  inverse  of  this  so  we  have  a  matrix  for  converting  acceleration  to  calibrated  values
	calibrationMatrix =  matrix.inverse;

	Debug.Log("we've passed the calibrationMatrix for the GameController Script.");
}



public void OnGUI() {

	GUI.Box(new Rect(160,230,170,60), "Tilt to desired view angle");


	if(GUI.Button(new Rect(170,250,150,30), "Calibrate Accelerometer")) {

		CalibrateAccelerometer();

	}
}


public Vector3 FixAcceleration(Vector3 accelerator) {
return  calibrationMatrix.MultiplyVector(accelerator);
}

	
		public void FixedUpdate () {
	Vector3  acceleration  =  Input.acceleration;
	Vector3  tweakedAcceleration  =   FixAcceleration(acceleration);

	float  moveHorizontal  =   tweakedAcceleration.x*1; //  instead  of  Input.GetAxis("Horizontal");
	float  moveVertical  =   -tweakedAcceleration.y*1; //  instead  of  Input.GetAxis("Vertical");
	// Calibrated x pushes along local z, and negated y pushes along local x.
	rigidbody.AddRelativeForce (moveVertical, 0.0f, moveHorizontal);
	}
}
