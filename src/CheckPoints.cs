/*
 * Treats the children of the object named CheckPointParent as an ordered queue. When the player
 * touches a checkpoint, the first child is hidden and unparented, and the next one is shown.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {
	private GameObject CheckPointParent;
	// Use this for initialization
	void Start () {
		CheckPointParent = GameObject.Find ("CheckPointParent");
	}

	void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.tag == "Player") {
			CheckPointParent.transform.GetChild(0).gameObject.SetActive(false);
			CheckPointParent.transform.GetChild(0).gameObject.transform.parent = null;
		}
		// Runs for any collider; the guard stops GetChild(0) from throwing once the queue is
		// empty.
		if(CheckPointParent.transform.childCount != 0)
		{
		CheckPointParent.transform.GetChild (0).gameObject.SetActive (true);
		}
	}
}
