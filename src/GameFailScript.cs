/*
 * Handles the fail dialog: restart reloads the scene, home first shows a Unity ad when ready; both
 * unfreeze time.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameFailScript : MonoBehaviour {

	#region Game Complete ButtoClikced
	public void RestartButtonClicked(){
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
				
	public void HomeButtonClicked(){


	if (Advertisement.IsReady()) {
				Advertisement.Show();
				}
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	#endregion
}
