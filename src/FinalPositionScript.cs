using UnityEngine;
using SWS;

/// <summary>
/// Stops the enemy bikes when the player's time runs out.
/// </summary>
public class FinalPositionScript : MonoBehaviour {

	public GameObject[] EnemyBikes;

	public void STOPBIKES(){
		// A bike whose own time ran out is already destroyed.
		foreach (GameObject bike in EnemyBikes) {
			if (bike) {
				bike.GetComponent<splineMove> ().Pause ();
			}
		}
	}
}
