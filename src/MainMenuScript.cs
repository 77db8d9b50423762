/*
 * Runs the main menu: Awake spawns the MM prefab, and Start shows saved cash, initializes Unity
 * Ads and counts launches to decide on the rate prompt. The buttons open level selection, store
 * pages or the exit dialog, which Escape also opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {

	public GameObject rateDialogue;
	public GameObject exitDialogue;
	public Text totalcash;
	void Awake () {
		Instantiate(Resources.Load("MM", typeof(GameObject)));

}
void Start () {
		totalcash.text = " "+PlayerPrefs.GetInt ("UserCash");
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		int showRateDialoguecount= PlayerPrefs.GetInt ("ShowRateDialog",1);
		int alreadyRated = 	PlayerPrefs.GetInt ("AlreadyRated");
		// The count starts at 1 and is raised before saving, so the first launch stores 2 and the
		// second 3; the prompt then appears on every count divisible by 3 until AlreadyRated is
		// set.
		showRateDialoguecount += 1;
		PlayerPrefs.SetInt ("ShowRateDialog",showRateDialoguecount);
		rateDialogue.SetActive (false);
		exitDialogue.SetActive (false);
		if (alreadyRated == 0) {
			if (showRateDialoguecount % 3 == 0) {
				ShowRateDialogue ();
			}
		}
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			showExitDialogue ();
		}
	}
	#region Menu Buttons
	//Play Button Clicked
	public void PlayButtonClicked(){
		Application.LoadLevel ("LevelSelection");
	}

	//RateButton
	public void RateButtonClicked(){
		// Marks the game as rated, which stops the automatic prompt on later launches, then shows
		// the dialog.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		ShowRateDialogue ();
	}

	//More button
	public void MoreButtonClicked(){
		Application.OpenURL("market://search?q=pub:Sample Studio Inc.");

	}

	//Exit
	public void showExitDialogue(){

		// Shows a Unity ad if one is ready, otherwise an interstitial, before opening the exit
		// dialog.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}else{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}
		exitDialogue.SetActive (true);

	}
	#endregion

	#region Rate Dialogue
	private void HideExitDialogue(){
		exitDialogue.SetActive (false);
	}
	private void ShowRateDialogue(){
		rateDialogue.SetActive (true);
	}
	private void HideRateDialogue(){
		rateDialogue.SetActive (false);
	}

	public void likeItClicked(){
		rateDialogue.SetActive (false);
		Application.OpenURL( "market://details?id="+"com.samplestudio.impossible.tracks.extremecardriving");

	}
	public void LaterButtonClicked(){
		rateDialogue.SetActive (false);

	}
	public void yesButtonCliekd(){
		Application.Quit ();
	}
	public void noButtonClicked(){
		exitDialogue.SetActive (false);
	}
	#endregion
}
