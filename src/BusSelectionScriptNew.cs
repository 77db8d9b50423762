/*
 * Runs a bus-selection screen where currentBus cycles through 1 to 6. Each bus's ownership, the
 * cash balance and the chosen bus are kept in PlayerPrefs. The arrow handlers swap which of the
 * four model objects is visible, then BusStatus reads the "Bus<n>Status" key to show or hide the
 * lock, buy button and price. Buying goes through BuyButtonClicked, then a Yes/No or
 * not-enough-cash dialog whose handlers show the arrows again, so currentBus stays fixed while a
 * dialog is open. Selecting an owned bus stores "SelectedBus" and loads the level-selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class BusSelectionScriptNew : MonoBehaviour {

	public Text cashText;
	public GameObject BuyButton;
	public GameObject Locked;
	/// <summary>
	/// Indexed by bus number minus 2, because bus 1 is never bought: bus 2 uses busPrices[0] and
	/// bus 6 uses busPrices[4], so the array needs at least five entries.
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject VideoButton;
	public GameObject Bus5;
	public GameObject Bus6;
	public GameObject Bus7;
	public GameObject Bus8;

	/// <summary>
	/// Kept in 1 to 6 by the arrow handlers; buses 1 to 4 show the Bus5 to Bus8 models, and buses 5
	/// and 6 show none.
	/// </summary>
	private int currentBus;

	public GameObject unlockAll;

	void Awake () {
	}

	void Start () {
		currentBus = 1;
		unlockAll.SetActive (false);
		if (!GameConstant.soomlaInit) {
			GameConstant.soomlaInit = true;
		}

		// Sets timeScale back to 1 so time-scaled motion runs at normal speed here, whatever value
		// an earlier scene left.
		Time.timeScale = 1;
		HideAllBuses ();
		HideAllInfo ();
		Bus5.SetActive (true);

		// GetInt returns 0 when "UserCash" has never been set, so a new player sees 0.
		cashText.text = " "+PlayerPrefs.GetInt ("UserCash");
	}

	public void unlockAllButtonClicked()
	{
	}

	/// <summary>
	/// Marks buses 2 to 6 as owned, then reruns BusStatus so the current bus drops its lock and
	/// price straight away.
	/// </summary>
	public void UnLockEveryThing()
	{
		PlayerPrefs.SetInt("Bus2Status",1);
		PlayerPrefs.SetInt("Bus3Status",1);
		PlayerPrefs.SetInt("Bus4Status",1);
		PlayerPrefs.SetInt("Bus5Status",1);
		PlayerPrefs.SetInt("Bus6Status",1);
		BusStatus(currentBus);

		// Unity's bool check is false for a missing or destroyed object, in which case the button
		// is looked up by the name "Unlock".
		if (unlockAll) {
			unlockAll.SetActive (false);
		} else {
			GameObject.Find("Unlock").SetActive(false);
		}
	}

	private void HideAllInfo()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Polled every frame, so the video button appears as soon as an ad is ready and hides
		// again when none is.
		if (Advertisement.IsReady ()) {
			VideoButton.SetActive (true);
		} else {
			VideoButton.SetActive(false);
		}
	}

	public void BackButtonClicked()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}

		Application.LoadLevel ("MainMenu");
	}

	public void LeftButtonClicked()
	{
		// From 2, 3, 4 or 5 the new bus shows Bus5, Bus6, Bus7 or Bus8; moving from 6 or 1 hides
		// every model.
		if (currentBus == 1) {
			HideAllBuses ();
		} else if (currentBus == 2) {
			HideAllBuses ();
			Bus5.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 3) {
			HideAllBuses ();
			Bus6.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 4) {
			HideAllBuses ();
			Bus7.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 5) {
			HideAllBuses ();
			Bus8.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 6) {
			HideAllBuses ();
			HideAllInfo ();
		} 

		// Wraps below 1: stepping left from bus 1 gives bus 6.
		if (currentBus == 1) {
			currentBus = 6;
		} else {
			currentBus--;
		}

		// Must follow the index change so the lock and price describe the new bus, not the old
		// one.
		BusStatus (currentBus);

	}

	private void HideAllBuses()
	{
		Bus5.SetActive (false);
		Bus6.SetActive (false);
		Bus7.SetActive (false);
		Bus8.SetActive (false);
	}

	public void RightButtonClicked()
	{
		// From 1, 2, 3 or 6 the new bus shows Bus6, Bus7, Bus8 or Bus5; moving from 4 or 5 hides
		// every model.
		if (currentBus == 1) {
			HideAllBuses ();
			Bus6.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 2) {
			HideAllBuses ();
			Bus7.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 3) {
			HideAllBuses ();
			Bus8.SetActive(true);
			HideAllInfo ();
		} else if (currentBus == 4) {
			HideAllBuses ();
			HideAllInfo ();
		}else if (currentBus == 5) {
			HideAllBuses ();
			HideAllInfo ();
		}else if (currentBus == 6) {
			HideAllBuses ();
			Bus5.SetActive(true);
			HideAllInfo ();
		}

		if (currentBus == 6) {
			currentBus = 1;
		} else {
			currentBus++;
		}

		BusStatus (currentBus);
	}


	private void Cheat()
	{
		for (int i = 1; i <= 6; i++) {
			PlayerPrefs.SetInt("Bus"+i+"Status",1);
		}
	}


	/// <summary>
	/// Bus 1 counts as owned. For other buses, status 0 (also what GetInt gives for an unset key)
	/// shows the lock, buy button, price and unlock-all button, and status 1 hides them. For
	/// example, an unset bus 3 shows busPrices[1] + " XPs". Any other status changes nothing.
	/// </summary>
	private void BusStatus(int busNumber)
	{
		if (busNumber != 1) {
			int status = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");
			if (status == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				BusPriceText.text = busPrices [busNumber - 2] + " XPs";
				unlockAll.SetActive (true);
			} else if (status == 1) {
				HideLockAndResetPriceAfterInApp ();
				unlockAll.SetActive (false);
			}
		} else if (busNumber == 1) {
			HideLockAndResetPriceAfterInApp();
			unlockAll.SetActive (false);
		}
	}

	private void HideLockAndResetPriceAfterInApp()
	{
		// A destroyed reference tests false, so the lock is then found in the scene by the name
		// "locked".
		if (Locked) {
			Locked.SetActive (false);
		} else {
			GameObject.Find("locked").SetActive(false);
		}

		if (BuyButton) {
			BuyButton.SetActive (false);
		} else if(BuyButton != null) {
			GameObject.Find("Buy").SetActive(false);
		}

		if (BusPriceText) {
			BusPriceText.text = string.Empty;
		} else if(BusPriceText != null) {
			GameObject.Find("BusPrice").GetComponent<Text>().text = string.Empty;
		}
	}

	/// <summary>
	/// Expects currentBus to be 2 to 6; it is reached only when the buy button is visible or from
	/// SelectButtonClicked, and neither happens for bus 1. Equal cash is enough: cash 300 with
	/// price 300 opens BuyDialog.
	/// </summary>
	public void BuyButtonClicked()
	{
		int userCash = PlayerPrefs.GetInt ("UserCash");
		if (userCash >= busPrices[currentBus-2]) 
		{
			BuyDialog.SetActive (true);
			// Hiding the arrows too keeps currentBus fixed until a dialog handler shows them
			// again.
			HideLockedButtons();
		} 
		else 
		{
			NotEnoughCashDialog.SetActive(true);
			HideLockedButtons();
		}
	}

	private void HideLockedButtons()
	{
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}
	private void ShowLockedButtons()
	{
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}

	public void OkButtonNotEnoughCash()
	{
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void NoButtonClickedBuyDialog()
	{
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}

	/// <summary>
	/// The price is charged only here, after confirmation: cash 500 and price 300 store 200 and
	/// show "200". The lock and buy button were already hidden, so only the arrows come back.
	/// </summary>
	public void YesButtonClickedBuyDialog()
	{
		BuyDialog.SetActive (false);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status", 1);
		
		int currentCash = PlayerPrefs.GetInt ("UserCash");
		currentCash = currentCash - busPrices[currentBus-2];
		PlayerPrefs.SetInt ("UserCash", currentCash);
		cashText.text = currentCash+"";
		BusPriceText.text = string.Empty;
	}

	public void nextButtonClicked()
	{
	}

	public void SelectButtonClicked()
	{
		// Bus 1 skips the status key; a locked bus opens the purchase flow instead of being
		// selected.
		int busStatus = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");
		if ((busStatus == 1) || currentBus == 1) {

			PlayerPrefs.SetInt ("SelectedBus", currentBus);
			Application.LoadLevel ("LevelSelection");

		} else {
			BuyButtonClicked();
		}
	}

	public void VideoButtonClicked()
	{
	}
}
