/*
 * Turns trigger volumes into vehicle swap points and camera zones, and chooses the behaviour from
 * this object's own tag. A camera zone swaps the main camera for a child camera while the player
 * is inside. Leaving a Car, Plane or Bike zone hides the player object and gives the matching
 * vehicle its position and rotation. The main camera then keeps only that vehicle's follow script,
 * and only the Controls and Player entries at index 0, 1 or 2 are active. Hitting a Ground or Item
 * object turns off the player's MoveCarScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplaceVehicleControlsScript : MonoBehaviour {

	public GameObject Car;
	public GameObject Plan;
	public GameObject Bike;
	public Camera MainCamera;
	private MonoBehaviour[] scripts;
	public GameObject[] Controls;
	public Image[] Player;


	private void Start()
	{
		scripts = Camera.main.GetComponents<MonoBehaviour>();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Camera") {
			MainCamera.gameObject.SetActive(false);
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{

		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Camera") {
			this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			MainCamera.gameObject.SetActive(true);
			// The camera zone deactivates itself on exit, so it switches cameras only once.
			this.gameObject.SetActive(false);
		}

		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Car") {

			Destroy(GetComponent<makeMapObject>());

			other.gameObject.SetActive(false);		

			Car.transform.position = other.transform.position;
			Car.transform.rotation = other.transform.rotation;
			Car.SetActive(true);

			foreach(MonoBehaviour m in MainCamera.GetComponents<MonoBehaviour>())
			{
				m.enabled = false;
				// Every pass enables the EVP controller again, so it ends the loop enabled even
				// after the loop has disabled it.
				MainCamera.GetComponent<EVP.VehicleCameraController>().enabled = true;				
			}
			foreach(GameObject go in Controls)
			{
				go.SetActive(false);
				// Controls and Player each need at least three entries: index 0 is the car, 1 the
				// plane and 2 the bike.
				Controls[0].gameObject.SetActive(true);
			}
			foreach(Image image in Player)
			{
				image.enabled =false;
				Player[0].enabled =true;
			}

			Car.GetComponent<MoveCarScript>().enabled  = true;
			// Deactivates this zone's grandparent, hiding the whole pickup with this trigger, so
			// the swap cannot happen again.
			this.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
			
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Plane") {
			
			Destroy(GetComponent<makeMapObject>());
			
			other.gameObject.SetActive(false);		
			
			Plan.transform.position = other.transform.position;
			Plan.transform.rotation = other.transform.rotation;
			Plan.SetActive(true);
			
			foreach(MonoBehaviour m in MainCamera.GetComponents<MonoBehaviour>())
			{
				m.enabled = false;
				MainCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;				
			}
			foreach(GameObject go in Controls)
			{
				go.SetActive(false);
				Controls[1].gameObject.SetActive(true);
			}
			foreach(Image image in Player)
			{
				image.enabled =false;
				Player[1].enabled =true;
			}
			
			Plan.GetComponent<MoveCarScript>().enabled  = true;
			this.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
			
		}
		
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Bike") {
			
			Destroy(GetComponent<makeMapObject>());
			
			other.gameObject.SetActive(false);		
			
			Bike.transform.position = other.transform.position;
			Bike.transform.rotation = other.transform.rotation;
			Bike.SetActive(true);
			
			foreach(MonoBehaviour m in MainCamera.GetComponents<MonoBehaviour>())
			{
				m.enabled = false;
				MainCamera.GetComponent<BikeCamera>().enabled = true;				
			}
			foreach(GameObject go in Controls)
			{
				go.SetActive(false);
				Controls[2].gameObject.SetActive(true);
			}
			foreach(Image image in Player)
			{
				image.enabled =false;
				Player[2].enabled =true;
			}
			
			Bike.GetComponent<MoveCarScript>().enabled  = true;
			this.gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
			
		}

	}

	void OnCollisionEnter (Collision other) {
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Ground") {
			other.gameObject.GetComponent<MoveCarScript>().enabled = false;
		}
		if (other.gameObject.tag == "Player" && this.gameObject.tag == "Item") {
			print("hit");
			other.gameObject.GetComponent<MoveCarScript>().enabled = false;
			this.gameObject.SetActive(false);
		}
	}

}
