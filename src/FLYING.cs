/*
 * Eases this object's local position and rotation toward whichever Transform is in currentpos,
 * covering 20% of the remaining gap each frame; move_1 to move_3 switch that target.
 */
using UnityEngine;

public class FLYING : MonoBehaviour {
	public Transform currentpos;
	public Transform mainscene;
	public Transform secondposition;
	public Transform thirdPos;
	public Transform Homepos;



	void Start () {
		
		
	}
	

	void Update () {
		
		transform.localPosition = Vector3.Lerp (transform.localPosition, currentpos.position, 0.2F);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, currentpos.rotation, 0.2F);
	}
	public void move_1(){
		currentpos = mainscene;

	}
	public void move_2(){
		currentpos = secondposition;

	}
	public void move_3(){
		currentpos = thirdPos;

	}
}
