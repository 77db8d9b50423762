/*
 * Runs the pause dialog and the steering choice. GamePlayScript checks the static isGamePaused
 * flag to stop its countdown, so Resume, Restart and Home clear it; Restart and Home also restore
 * Time.timeScale, since a scene load keeps both. Each steering option saves a SteeringControls
 * code, 1 for buttons, 2 for steering wheel, 3 for tilt, and shows only that option's check mark
 * and controls.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused;
	public GameObject buttonschecked;
	public GameObject Tiltchecked;
	public GameObject steeringchecked;
	public GameObject steering;
	public GameObject LeftButton;
	public GameObject RightButton;
	int busNo ;
	//difine UI
	public GameObject tiltControl;
	public GameObject BtnControl;
	void Start () {
		busNo = PlayerPrefs.GetInt ("SelectedBus",1);
		isGamePaused = false;
	}
	#region ShowandHide Pause Dialog
	public void ShowPauseDailog(){
		this.gameObject.SetActive (true);
		Time.timeScale = 0 ;


	}
	/// <summary>
	/// Restores time but leaves isGamePaused set; ResumeButtonClicked clears it.
	/// </summary>
	public void HidePauseDialog(){
		
		this.gameObject.SetActive (false);
		Time.timeScale = 1;


	}
	#endregion

	#region Standard Buttons Clicked

	public void PauseButtonClicked(){
		isGamePaused = true;
		ShowPauseDailog ();
		Time.timeScale = 0 ;

			// A Unity ad is shown over the pause dialog when one is ready.
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}


		
	}
	public void ResumeButtonClicked(){
		Time.timeScale = 1;

		isGamePaused = false;
		HidePauseDialog ();


	}


	public void RestartButtonClicked(){
		isGamePaused = false;

		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void HomeButtonClicked(){
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	#endregion

	#region Steering Options
	public void ButtonsOptionClicked(){
	PlayerPrefs.SetInt("SteeringControls",1);
			buttonschecked.SetActive (true);
			Tiltchecked.SetActive (false);
		BtnControl.SetActive (true);
		tiltControl.SetActive (false);
			steeringchecked.SetActive (false);
		steering.SetActive (false);
	
	}

	public void TiltOptionClicked(){
			PlayerPrefs.SetInt("SteeringControls",3);

			buttonschecked.SetActive (false);
			Tiltchecked.SetActive (true);
		BtnControl.SetActive (false);
		tiltControl.SetActive (true);
			steeringchecked.SetActive (false);
		    steering.SetActive (false);
	
	}

	public void SteeringOptionClicked(){
		PlayerPrefs.SetInt("SteeringControls",2);	
	
		buttonschecked.SetActive (false);
		Tiltchecked.SetActive (false);
		steeringchecked.SetActive (true);
		steering.SetActive(true);
		BtnControl.SetActive (false);
		tiltControl.SetActive (false);
	
	}
	#endregion
}
