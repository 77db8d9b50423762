using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class VehicleManagerScript : MonoBehaviour {

	
	public GameObject[] car;
	// Use this for initialization
	void Awake() {
		// The saved selection is 1-based and defaults to 1, so it must lie between 1 and the array
		// length.
		int mode = PlayerPrefs.GetInt ("SelectedBus",1);
		foreach (GameObject c in car) {
			c.gameObject.SetActive (false);
			car [mode - 1].SetActive (true);
		}
	}
}
