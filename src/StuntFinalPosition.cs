using UnityEngine;

public class StuntFinalPosition : MonoBehaviour {
	public static bool isOver = false;
	private bool iscomp;
	// Use this for initialization
	void Start () {

		iscomp = true;
	}


	void OnTriggerEnter(Collider other) {
		// The iscomp gate lets the game-complete call run only once; comp clears the same gate to
		// block it.
		if (other.gameObject.tag.Equals ("Player") && iscomp) {
			iscomp = false;
			FindObjectOfType<GamePlayScript> ().ShowGameComplete ();
		}
	}
	void comp(){

		iscomp = false;
	}
	void LoadAd ()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}
}
