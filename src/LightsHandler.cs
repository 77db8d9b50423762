using UnityEngine;

public class LightsHandler : MonoBehaviour {

	public GameObject rightLight;
	public GameObject leftLight;
	public bool isbreak;
	public bool isRace;
	// Use this for initialization
	void Start () {
	
		isbreak = false;
		isRace = false;
	}
	
	// Update is called once per frame
	void Update () {
		// If both flags are set, the lights end up off, because isRace is checked last.
		if (isbreak) {
			leftLight.SetActive (true);
			rightLight.SetActive (true);
		}

		if (isRace) {
			leftLight.SetActive (false);
			rightLight.SetActive (false);
		
		}
	}
}
