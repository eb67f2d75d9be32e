/*
 * Places Obj at x = xx and y = yy and keeps its z. This runs on each enable and again at Start.
 */
using UnityEngine;

public class ObjectPositionSetter : MonoBehaviour {
	
	public GameObject Obj;
	public float xx;
	public float yy;
	
			void Start () {
					var sppnew = Obj.transform.position;
					sppnew.x = xx;
					Obj.transform.position = sppnew;	
					
					var sppnewY = Obj.transform.position;
					sppnewY.y = yy;
					Obj.transform.position = sppnewY;	
					
					}
	
		/// <summary>
		/// On the first activation this runs before Start, so the position is set twice with the
		/// same values.
		/// </summary>
		public void OnEnable() {
					var sppnew = Obj.transform.position;
					sppnew.x = xx;
					Obj.transform.position = sppnew;	
					
					var sppnewY = Obj.transform.position;
					sppnewY.y = yy;
					Obj.transform.position = sppnewY;	
		
		}	
}
