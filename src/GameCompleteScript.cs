/*
 * Handles the level-complete dialog buttons; each first restores Time.timeScale to 1, which the
 * gameplay script set to 0, then loads a scene.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	#region Game Complete ButtoClikced
	public void NextButtonClicked(){
		
		Time.timeScale = 1;
		// Advances the saved level; past 10 (10 becomes 11) it returns to MainMenu but 11 stays
		// saved.
		int currentlevel= PlayerPrefs.GetInt ("CurrentLevel",1);
		currentlevel += 1;
		PlayerPrefs.SetInt ("CurrentLevel",currentlevel);
		if (currentlevel <= 10) {
			Application.LoadLevel ("Level" + currentlevel.ToString ());
		} else {
			Application.LoadLevel ("MainMenu");
		}

	}

	public void HomeButtonClicked(){
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");

	}

	public void RestartButtonClicked(){
		Time.timeScale = 1 ;
		Application.LoadLevel (Application.loadedLevel);
	}
	#endregion
}
