/*
 * Moves this object either as a follower of Player or under direct control, and draws a button
 * that swaps which one is controlled. When MainPlayerIsKh is false, Update eases it toward a point
 * 0.5 units beside Player and Height below it, flipping its x scale to face Player. When
 * MainPlayerIsKh and ChangeAbility are both true, it moves by accelerometer on non-desktop devices
 * or with testOnMob set, and by arrow keys otherwise. OnGUI reads the Distance left by the last
 * Update and also retargets CameraFollow on each swap.
 */
using UnityEngine;
[System.Serializable]
public class KhMove : MonoBehaviour
{


	
	public bool	ChangeAbility;
	public	float speed = 10.0f;

	public	Transform		Player;
	private Texture PlayerIcon;
	public	Texture			KhIcon;
	public	Texture			SinaIcon;
	public	bool				MainPlayerIsKh;
	public  bool         testOnMob;
	public		bool		Following = true;
	public		float		dampTime = 0.3f;
	public		float		Height;
	/// <summary>
	/// Keeps the inspector value of dampTime so Update can restore it after raising it to 99.
	/// </summary>
	private		float		FirstDamp;

	private		Vector3		point;
	private		Vector3		delta;
	private		Vector3		destination;
	private		float		Distance;


	/// <summary>
	/// Device tilt, as acceleration.z, that gives zero vertical movement: z = -0.6 with the
	/// default.
	/// </summary>
	public		float		KhYPos = 0.6f;
	public		float FirstX;
	public		float FirstY;



	
	public void  Start (){
		FirstDamp = dampTime;
		
	}
	
	public void  Update (){
	
		Distance = Mathf.Abs(transform.position.x - Player.position.x);
		
		if (!MainPlayerIsKh){
			
			if (Camera.main && Camera.main.GetComponent(typeof(FadeControl))){
				// At alpha exactly 1 the Lerp factor becomes deltaTime*99, which Lerp clamps to 1
				// for any frame of about 0.0101 s or longer, so the follower snaps to its target.
				if (((FadeControl)Camera.main.GetComponent(typeof(FadeControl))).alpha == 1)
					dampTime = 99;		
				else
					dampTime = FirstDamp;
			}
		
			if (Following == true){
				
				// Within 1 unit the side follows Player's facing; beyond 1 unit it stays on its
				// current side; at exactly 1 neither branch moves it.
				if (Distance < 1){
				
					if (((PointGo2)Player.GetComponent(typeof(PointGo2))).FacingRight == true){
						Vector3 scale = transform.localScale;
						scale.x = -0.14f;
						transform.localScale = scale;
						// With dampTime 0.3 at 60 fps the factor is about 0.005, so each frame
						// covers roughly half a percent of the gap; z is forced to 0.
						transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x+0.5f, Player.position.y - Height, 0), Time.deltaTime*dampTime);
						
					}
					
					if (((PointGo2)Player.GetComponent(typeof(PointGo2))).FacingRight == false){
						Vector3 scale = transform.localScale;
						scale.x = 0.14f;
						transform.localScale = scale;
						transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x-0.5f, Player.position.y - Height, 0), Time.deltaTime*dampTime);
						
					}
				}

				if (Distance > 1){
					if (transform.position.x < Player.transform.position.x){
						Vector3 scale = transform.localScale;
						scale.x = 0.14f;
						transform.localScale = scale;
						transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x-0.5f, Player.position.y - Height, 0), Time.deltaTime*dampTime);
					}
					if (transform.position.x > Player.transform.position.x){
						Vector3 scale = transform.localScale;
						scale.x = -0.14f;
						transform.localScale = scale;
						transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x+0.5f, Player.position.y - Height, 0), Time.deltaTime*dampTime);
					}

				}
			}
		
		}
		// Enables the transform to be moved!
		if (MainPlayerIsKh == true && ChangeAbility == true)
		{


			if (SystemInfo.deviceType != DeviceType.Desktop || testOnMob == true){
				// Clamps to x 56..177.7 and y -3.72..-2.1 before this frame's move, so the object
				// can sit one step outside the box until the next frame; the keyboard path has no
				// clamp.
				if (transform.position.x < 56)
				{
					Vector3 pos = transform.position;
					pos.x = 56;
					transform.position = pos;
				}
				if (transform.position.x > 177.7f)
				{
					Vector3 pos = transform.position;
					pos.x = 177.7f;
					transform.position = pos;
				}
				if (transform.position.y < -3.72f)
				{
					Vector3 pos = transform.position;
					pos.y = -3.72f;
					transform.position = pos;
				}
				if (transform.position.y > -2.1f)
				{
					Vector3 pos = transform.position;
					pos.y = -2.1f;
					transform.position = pos;
				}
				// Tilt between -0.1 and 0.1 leaves the facing unchanged.
				if (Input.acceleration.x > 0.1f ){
					Vector3 scale = transform.localScale;
					scale.x = 0.14f;
					transform.localScale = scale;
				}
			
				if (Input.acceleration.x < -0.1f ){
					Vector3 scale = transform.localScale;
					scale.x = -0.14f;
					transform.localScale = scale;
				}
			
				var apc = Vector3.zero;
				apc.x = Input.acceleration.x;
				// Example: z = -0.8 gives (0.8 - 0.6) * 2 = 0.4 upward.
				apc.y = (-Input.acceleration.z - KhYPos)*2;
			
				// Caps the length at 1 so a combined tilt cannot exceed speed, while smaller tilts
				// keep a proportional speed.
				if (apc.sqrMagnitude > 1)
					apc.Normalize();
			
				apc *= Time.deltaTime;
			
				transform.Translate(apc*speed);
			
			}else{

            // Keys are checked independently, so opposite keys cancel and diagonals move at full
            // speed on both axes.
            if (Input.GetKey(KeyCode.UpArrow))
               transform.Translate(new Vector3(0, 1, 0)* Time.deltaTime* speed);
				
            if (Input.GetKey(KeyCode.DownArrow))
               transform.Translate(new Vector3(0, -1, 0)* Time.deltaTime* speed);
				
				if (Input.GetKey(KeyCode.LeftArrow)){
					transform.Translate(new Vector3(-1, 0, 0)* Time.deltaTime* speed);
					Vector3 scale = transform.localScale;
					scale.x = -0.14f;
					transform.localScale = scale;
				}
				
				if (Input.GetKey(KeyCode.RightArrow)){
					transform.Translate(new Vector3(1, 0, 0)* Time.deltaTime* speed);
					Vector3 scale = transform.localScale;
					scale.x = 0.14f;
					transform.localScale = scale;
				}

				
			}
		
			}
	}
	
	public void  OnGUI (){
		if (Camera.main && ((TouchPauseMenu)Camera.main.GetComponent(typeof(TouchPauseMenu))).isPaused == false && ChangeAbility == true){

          if (Distance < 2){
			GUI.depth = -800;
			// Scales from an 800x480 layout; at 1600x960 the button at (12,410) lands at (24,820).
			GUIUtility.ScaleAroundPivot(new Vector2((Screen.width)/800.0f,(Screen.height)/480.0f), Vector2.zero);

			// The button shows the icon of the character that is not being controlled.
			if (MainPlayerIsKh)
				PlayerIcon = SinaIcon;
			else
				PlayerIcon = KhIcon;
		
			if (GUI.Button (new Rect (12,410,64,64),PlayerIcon,string.Empty)){	
				MainPlayerIsKh = !MainPlayerIsKh;
				// Points the camera at whichever object is now controlled.
				if (!MainPlayerIsKh)
					((CameraFollow)Camera.main.GetComponent(typeof(CameraFollow))).target = Player;
				else
					((CameraFollow)Camera.main.GetComponent(typeof(CameraFollow))).target = transform;
			}}
		
		}
	}
	
}
