/*
 * Turns off isKinematic when the player collides with the object, so it falls under physics.
 */
using UnityEngine;

public class fallLampScript : MonoBehaviour {

	void OnCollisionEnter (Collision other) {
		if (other.gameObject.tag == "Player") 
		{
			this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
}
