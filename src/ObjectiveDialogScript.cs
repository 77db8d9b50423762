/*
 * Shows the level objective with time frozen; OK restores the game buttons, starts the timer
 * through GamePlayScript.isGameStarted and resumes time.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {
	AudioSource sound;
	// Use this for initialization
	void Start () {
		// Freezes play as soon as the dialog starts.
		Time.timeScale = 0f;
	}
	
	
	#region Show and Hide Objective Dialog
	public void ShowObjectiveDialog(){
		this.gameObject.SetActive (true);
	}

	public void HideObjectiveDialog(){
		
		this.gameObject.SetActive (false);
	}
	#endregion

	#region OK Button Clicked
	public void OkButtonClicked(){
		FindObjectOfType<GamePlayScript> ().ShowGameButtons ();
		GamePlayScript.isGameStarted = true;
		Time.timeScale = 1;
		HideObjectiveDialog ();

	}
	#endregion
}
