/*
 * Moves a camera among six viewpoints chosen by the static away index, which the right and left
 * button handlers step through 1 to 6 with wrap-around. Each frame, Update eases X and Z toward a
 * fixed offset from the chosen marker, pins Y to 4 for the first stop and 3 for the others, and
 * aims at the marker. Start resets away to 1, and every instance shares it.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {
	public Transform startMarker;
	public  Transform endMarker1;
	public  Transform endMarker2;
	public Transform endMarker3;
	public Transform endMarker4;
	public Transform endMarker5;
	public  float speed ;
	private float startTime;
	private float journeyLength;



	private Transform target;
	/// <summary>
	/// 1 selects startMarker; 2 to 6 select endMarker1 to endMarker5.
	/// </summary>
	public static int away;
	private bool ismove;
	void Start() {
		away = 1;
		ismove = true;
	}

	public void RightBtnmoveclick(){

		if (away != 6) {
			away++;
		} else {
			away = 1;
		}
	}
	public void LeftBtnmoveclick(){
		if (away != 1) {
			away--;
		} else {
			away = 6;
		}
	}

	void Update() {


		if (away == 1 && away != 6) {


			// Running SmoothStep again from the current position each frame closes a fixed share
			// of the remaining gap rather than following a timed path; SmoothStep clamps speed to
			// 0 to 1, so 1 jumps straight to the target.
			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				startMarker.position.x + 5, speed), 4, Mathf.SmoothStep (transform.position.z, startMarker.position.z + 9, speed));


			transform.LookAt (startMarker);
			print (away);
		
		}
		else if (away == 2 && away != 6) {
			
			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker1.position.x + 13, speed), 3,  Mathf.SmoothStep (transform.position.z, endMarker1.position.z + 5, speed));


			transform.LookAt (endMarker1.transform);
			print (away);
	}
		else if (away == 3 && away != 6) {

			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker2.position.x - 2, speed), 3,  Mathf.SmoothStep (transform.position.z, endMarker2.position.z - 12, speed));


			transform.LookAt (endMarker2.transform);
			print (away);
		}
		else if (away == 4 && away != 6) {
			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker3.position.x + 8.5f, speed), 3,  Mathf.SmoothStep (transform.position.z, endMarker3.position.z - 3, speed));

		
				transform.LookAt (endMarker3.transform);
				print (away);
			}
		else if (away == 5 && away != 6) {
				transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker4.position.x + 7, speed), 3,  Mathf.SmoothStep (transform.position.z, endMarker4.position.z - 7, speed));

				
				transform.LookAt (endMarker4.transform);
				print (away);
			}
		else if (away == 6) {
				transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
					endMarker5.position.x - 10, speed), 3,  Mathf.SmoothStep (transform.position.z, endMarker5.position.z + 4, speed));

				
				transform.LookAt (endMarker5.transform);
				print (away);
			}
  }
}
