/*
 * Ends the run once on a fatal trigger. An object named Plane touching Ground loses its
 * MoveCarScript, becomes physics-driven, turns off every vehicle-swap trigger and shows its first
 * child. Any Fail-tagged trigger only shows game over. isFail stops ShowGameOver from being called
 * twice.
 */
using UnityEngine;

public class FailOnHitScript : MonoBehaviour {

	private bool isFail ;


	void Start()
	{
		isFail = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Ground" && this.gameObject.name  == "Plane" && !isFail) {
			this.gameObject.GetComponent<MoveCarScript>().enabled = false;
			this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			
			foreach(ReplaceVehicleControlsScript sc in FindObjectsOfType<ReplaceVehicleControlsScript>())
			{
				sc.enabled = false;
			}
			
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			isFail = true;
			FindObjectOfType<GamePlayScript>().ShowGameOver ();
		}

		if (other.gameObject.tag.Equals("Fail") && !isFail) {
			isFail = true;
			FindObjectOfType<GamePlayScript>().ShowGameOver ();
		}
	}
}
