using UnityEngine;

public class RotateWheel : MonoBehaviour {
	//This script tracks the rotation of Cross wheels
	public Transform wheel;
	Vector3 rot;
	Vector3 rotx;
	private int index;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the wheel's local rotation every frame, so this object turns with it.
		transform.localRotation = wheel.localRotation;
	}
}
