/*
 * Moves a camera among four viewpoints chosen by the static away index, which the right and left
 * button handlers step through 1 to 4 with wrap-around. Each frame, Update eases X and Z toward an
 * offset from the chosen marker and pins Y to changeYvalue1 or changeYvalue2. For the first three
 * stops it then aims the camera at the marker. Every instance shares away, and Start resets it to
 * 1.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {
	public Transform startMarker;
	public  Transform endMarker1;
	public  Transform endMarker2;
	public Transform endMarker3;
	public  float speed ;
	private float startTime;
	private float journeyLength;
	public float changeYvalue1;
	public float changeYvalue2;

	private Transform target;
	/// <summary>
	/// Shared by all instances; 1 to 4 select startMarker, endMarker1, endMarker2 and endMarker3.
	/// </summary>
	public static int away;
	private bool ismove;
	void Start() {
		away = 1;
		ismove = true;
	}

	/// <summary>
	/// Steps forward, wrapping 4 back to 1.
	/// </summary>
	public void RightBtnmoveclick(){
		
		if (away != 4) {
			away++;
		} else {
			away = 1;
		}
	}
	/// <summary>
	/// Steps back, wrapping 1 round to 4.
	/// </summary>
	public void LeftBtnmoveclick(){
		if (away != 1) {
			away--;
		} else {
			away = 4;
		}
}

	void Update() {

		if (away == 1 && away != 4) {


			// SmoothStep runs again from the current position each frame, so the camera closes a
			// fixed share of the remaining gap: with speed 0.1 the eased factor is 3×0.01−2×0.001
			// = 0.028, about 2.8% per frame.
			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				startMarker.position.x + 4, speed),  changeYvalue1, Mathf.SmoothStep (transform.position.z, startMarker.position.z + 3, speed));

			transform.eulerAngles = new Vector3 (Mathf.SmoothStep (transform.localRotation.x,
				startMarker.localRotation.x,speed), changeYvalue1,
				Mathf.SmoothStep (transform.localRotation.z, startMarker.localRotation.z, speed));
			// LookAt replaces the rotation set just above, so the camera ends the frame facing the
			// marker.
			transform.LookAt (startMarker.transform);
		
		}
		else if (away == 2 && away != 4) {
			
			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker1.position.x - 3f, speed), changeYvalue2,  Mathf.SmoothStep (transform.position.z, endMarker1.position.z + 4.5f, speed));

			transform.eulerAngles = new Vector3 (Mathf.SmoothStep (transform.localRotation.x,
				endMarker1.localRotation.x,speed), changeYvalue1,
				Mathf.SmoothStep (transform.localRotation.z, endMarker1.localRotation.z, speed));
			transform.LookAt (endMarker1.transform);
	}
		else if (away == 3 && away != 4) {

			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker2.position.x - 2f, speed), changeYvalue1,  Mathf.SmoothStep (transform.position.z, endMarker2.position.z + 4.5f, speed));

			transform.eulerAngles = new Vector3 (Mathf.SmoothStep (transform.localRotation.x,
				endMarker2.localRotation.x,speed), changeYvalue1,
				Mathf.SmoothStep (transform.localRotation.z, endMarker2.localRotation.z, speed));
			transform.LookAt (endMarker2.transform);
		}
		else if (away == 4) {
			transform.position = new Vector3 (Mathf.SmoothStep (transform.position.x,
				endMarker3.position.x + 2, speed), changeYvalue2,  Mathf.SmoothStep (transform.position.z, endMarker3.position.z - 5  , speed));

			// No LookAt follows at this stop, so this Euler rotation is the one that stays.
			transform.eulerAngles = new Vector3 (Mathf.SmoothStep (transform.localRotation.x,
				endMarker3.localRotation.x,speed), changeYvalue1,
				Mathf.SmoothStep (transform.localRotation.z, endMarker3.localRotation.z, speed));

		}
	}
}
