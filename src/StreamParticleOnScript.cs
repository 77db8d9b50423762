/*
 * Toggles the first child object of the main player and of three enemy bikes each time something
 * tagged as player or enemy enters this trigger. Start hides those children, so the first pass
 * shows them and the next pass hides them again. The four animators under the player's second
 * child follow the same on or off state.
 */
using UnityEngine;

public class StreamParticleOnScript : MonoBehaviour {
	public static bool isInWater;
	public GameObject Player;
	public GameObject[] EnemyBikes;
	// Use this for initialization
	void Start () {

		Player=GameObject.FindWithTag("MainPlayer");
		Player.transform.GetChild (0).gameObject.SetActive (false);
		// EnemyBikes must hold at least three entries, since indexes 0 to 2 are read directly.
		EnemyBikes[0].transform.GetChild(0).gameObject.SetActive(false);
		EnemyBikes[1].transform.GetChild(0).gameObject.SetActive(false);
		EnemyBikes[2].transform.GetChild(0).gameObject.SetActive(false);
	}
	void OnTriggerEnter(Collider other) {
		// The entering object only needs the "Player" tag; the object that gets toggled is the one
		// found by the "MainPlayer" tag in Start.
		if (other.gameObject.tag.Equals ("Player")) {

			print ("hurdle");
			if(Player.transform.GetChild(0).gameObject.activeInHierarchy){
				Player.transform.GetChild (0).gameObject.SetActive (false);
				Player.transform.GetChild(1).transform.GetChild(0).GetComponent<Animator>().enabled=false;
				Player.transform.GetChild(1).transform.GetChild(1).GetComponent<Animator>().enabled=false;
				Player.transform.GetChild(1).transform.GetChild(2).GetComponent<Animator>().enabled=false;
				Player.transform.GetChild(1).transform.GetChild(3).GetComponent<Animator>().enabled=false;
			}else{
				
				Player.transform.GetChild (0).gameObject.SetActive (true);
				Player.transform.GetChild(1).transform.GetChild(0).GetComponent<Animator>().enabled=true;
				Player.transform.GetChild(1).transform.GetChild(1).GetComponent<Animator>().enabled=true;
				Player.transform.GetChild(1).transform.GetChild(2).GetComponent<Animator>().enabled=true;
				Player.transform.GetChild(1).transform.GetChild(3).GetComponent<Animator>().enabled=true;

			}

		}

		// Any enemy entering flips all three bikes at once, not just the one that entered.
		if (other.gameObject.tag.Equals ("Enemy")) {

			if (EnemyBikes [0].transform.GetChild (0).gameObject.activeInHierarchy) {
				EnemyBikes [0].transform.GetChild (0).gameObject.SetActive (false);
			} else {
				EnemyBikes [0].transform.GetChild (0).gameObject.SetActive (true);
			}

			if (EnemyBikes [1].transform.GetChild (0).gameObject.activeInHierarchy) {
				EnemyBikes [1].transform.GetChild (0).gameObject.SetActive (false);
			} else {
				EnemyBikes [1].transform.GetChild (0).gameObject.SetActive (true);
			}

			if (EnemyBikes [2].transform.GetChild (0).gameObject.activeInHierarchy) {
				EnemyBikes [2].transform.GetChild (0).gameObject.SetActive (false);
			} else {
				EnemyBikes [2].transform.GetChild (0).gameObject.SetActive (true);
			}
		}
	}
}
