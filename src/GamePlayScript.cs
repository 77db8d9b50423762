/*
 * Runs one level. Awake spawns the level prefab for the saved CurrentLevel, Start resets the
 * shared static flags, and Update counts the timer down, toggles the reward button and turns the
 * car while a steer button is held. Static fields let other scripts drive it:
 * ObjectiveDialogScript sets isGameStarted, and PauseMenuScript.isGamePaused halts the countdown.
 * Ending a level runs a timed Invoke chain: a fail or complete image, a wait image after 1 second,
 * an interstitial after 2 more, and the dialog after 0.5 more, which freezes time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePlayScript : MonoBehaviour {

	bool ispressed;
	public Text rewardtext;
	GameObject targetParent;
	public static int healthCount;
	public static int count = 0;
	public Text timetext;
	public float totalTime;
	private float currentTime;
	/// <summary>
	/// Stays false until the objective dialog is confirmed, so the timer does not run before then.
	/// </summary>
	public static bool isGameStarted;
	public static bool isLeft,isRight,isUp;
	public static bool isControlPressed;
	public static bool planeStatus;
	bool isGameComplete;
	public GameObject[] GameButtons;
	float car_speed;
	public GameObject Car;
	bool activePlane;
	bool accelStatus;
	public GameObject carControls;
	public GameObject PlaneControls;
	public GameObject rewardbtn;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialogue;
	public GameObject ObjectiveDialogue;
	public  GameObject PauseDialogue;
	public GameObject AccelerometerDialogue;
	public GameObject waitImg;
	MoveCarScript carMoveObj;
	 GameObject wings;
	Rigidbody car_RigidBody;
	     
	public float downSpinner,steerSpinner;
	public GameObject PlaneButton;
	int currentBus;
	public GameObject[] com; 
	GameObject backLights;
	int currentlevel;
	public void LeftButtonDown(){
		isControlPressed = true;
		isLeft = true;


	}
	public void LeftButtonUp(){
		
		isControlPressed = false;
		isLeft = false;

	}
	public void RightButtonDown(){
		isControlPressed = true;
		isRight = true;	
	}
	public void VerticalMovement(float accel) {//accel for up and down
		downSpinner = accel;
	}

	public void HorizontalMovement(float steer) { 
		steerSpinner = steer;
	}

public void RightButtonUp(){
		
				isControlPressed = false;
		isRight = false;

	}

	void Awake(){
		ispressed = false;
		currentlevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		// Ten levels share six prefabs in mirrored pairs, e.g. level 9 reuses Level2; a level
		// outside 1 to 10 spawns nothing.
		if (currentlevel == 1 || currentlevel == 10) {
			Instantiate(Resources.Load("Level1", typeof(GameObject)));
		} else if(currentlevel == 2 || currentlevel == 9) {
			Instantiate(Resources.Load("Level2", typeof(GameObject)));
		}else if(currentlevel == 3 || currentlevel == 8) {
			Instantiate(Resources.Load("Level3", typeof(GameObject)));
		}else if(currentlevel == 4 || currentlevel == 7) {
			Instantiate(Resources.Load("Level4", typeof(GameObject)));
		}else if(currentlevel == 5) {
			Instantiate(Resources.Load("Level5", typeof(GameObject)));
		}else if(currentlevel == 6 ) {
			Instantiate(Resources.Load("Level6", typeof(GameObject)));
		}

	}
	// Use this for initialization
	void Start () {
		currentBus = PlayerPrefs.GetInt ("SelectedBus");
		// Turns the saved one-based bus choice into a zero-based index.
		currentBus = currentBus - 1;

		// Statics outlive a scene load, so each level start must reset them, or a restart would
		// inherit the previous run's flags.
		count = 0;
		GameConstant.counter = 0;
		currentTime = totalTime;
		isControlPressed = false;
		isGameComplete = false;
		isGameStarted = false;
		activePlane = true;
		planeStatus  = false;
		accelStatus = true;
		isRight = false;
		isLeft = false;
		isUp = false;

	}

	void SlowMotionComplete (){
		HideGameButtons();
		Time.timeScale = 0.5f;
		// Invoke counts scaled time, so at 0.5 scale the 1.5-second delay takes about 3 real
		// seconds.
		Invoke("ShowCompleteFun",1.5f);
	}

	public void BrakeButtonPress(){
		backLights = GameObject.Find("BackLights");
		// Lights the first two children of the object named BackLights; BrakeButtonUp reuses this
		// cached reference, so a press must come first.
		backLights.transform.GetChild (0).gameObject.SetActive (true);
		backLights.transform.GetChild (1).gameObject.SetActive (true);
	}
	public void BrakeButtonUp(){
		backLights.transform.GetChild (0).gameObject.SetActive (false);
		backLights.transform.GetChild (1).gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		// When the countdown reaches zero, isGameComplete makes ShowGameOver fire only once rather
		// than every frame.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused) {
			currentTime -= Time.deltaTime;
			timetext.text = ToMinuteSeconds (currentTime);
		} else if(isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused) {
			ShowGameOver ();
		}

		// Shown whenever a Unity ad is ready, but kept hidden once DoubleReward has set ispressed.
		if (Advertisement.IsReady()) {
			print ("AddAgya");
			rewardbtn.SetActive(true);
		}else{
			rewardbtn.SetActive(false);
		}

		if (ispressed) {
			rewardbtn.SetActive (false);
		}
		if (isLeft) {
			// Holding a steer button yaws the car 30 degrees per second of scaled time.
			Car.transform.localEulerAngles = new Vector3 (Car.transform.localEulerAngles.x, Car.transform.localEulerAngles.y - Time.deltaTime * 30f, Car.transform.localEulerAngles.z);
		}

		if (isRight) {
			Car.transform.localEulerAngles = new Vector3 (Car.transform.localEulerAngles.x, Car.transform.localEulerAngles.y + Time.deltaTime * 30f, Car.transform.localEulerAngles.z);
		}

	}
	string ToMinuteSeconds(float time)
	{
		// The cast applies before dividing, dropping fractions: 75.4 gives "1 : 15", and 65 gives
		// "1 : 05".
		int minutesInt = (int)time / 60;
		int secondInt = (int)time % 60;
		if (secondInt < 10) {
			return minutesInt + " : 0" + secondInt;
		}
		return minutesInt + " : " + secondInt;
	}

	public void ShowGameOver(){
		GameObject.Find ("FailImage").GetComponent<Image> ().enabled = true; 
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("gp").GetComponent<AudioSource> ().Stop ();
		isGameComplete = true;
		HideGameButtons ();
		// These delays use scaled time, so the chain needs time running; only its last step sets
		// the scale to 0.
		Invoke ("Wait_Img_Fun", 1f);
	}

	void Wait_Img_Fun() {
		waitImg.SetActive (true);
		Invoke ("ShowAdGameOver", 2f);
	
	}

	void ShowAdGameOver(){
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("FailImage").GetComponent<Image> ().enabled = false; 
		Invoke ("GameOVER_Dialouge",0.5f);
	}

	void GameOVER_Dialouge() {
		waitImg.SetActive (false);
		GameFailDialogue.SetActive (true);
		Time.timeScale = 0;
	}


	#region ShowDialogues
	public void ShowGameComplete(){
		GameObject.Find ("CompleteImage").GetComponent<Image> ().enabled = true; 
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("gp").GetComponent<AudioSource> ().Stop ();
		// Unlocks the next level only when the finished one is the highest unlocked: with
		// totalLevels 3, beating level 3 saves 4, while replaying level 2 changes nothing.
		int totalplays = PlayerPrefs.GetInt ("totalLevels",1);
		int currentlevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		if (currentlevel == totalplays) {
			totalplays++;
			
			PlayerPrefs.SetInt ("totalLevels",totalplays);
			
		}
		isGameComplete = true;
		HideGameButtons ();

		// A completed level always pays 1000 cash.
		AddCash (1000);

		Invoke ("Wait_Img_FunComp", 1f);
	}

	void Wait_Img_FunComp() {
		waitImg.SetActive (true);
		Invoke ("ShowAdGameComplete", 2f);
		
	}
	
	void ShowAdGameComplete(){
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("CompleteImage").GetComponent<Image> ().enabled = false; 
		Invoke ("GameComplete_Dialouge",0.5f);
	}

	void GameComplete_Dialouge() {
		waitImg.SetActive (false);
		GameCompleteDialog.SetActive (true);
		Time.timeScale = 0;
	}

	private void AddCash(int cashWin){
		
		int previousCash = PlayerPrefs.GetInt ("UserCash");
		int currentCash = previousCash + cashWin;
		PlayerPrefs.SetInt ("UserCash", currentCash);

	}



	public void HideGameButtons(){
		foreach (GameObject btn in GameButtons) {
			btn.SetActive (false);
		}
	}
	public void ShowGameButtons(){
		foreach (GameObject btn in GameButtons) {
			btn.SetActive (true);
		}
	}
	#endregion
	public void pauseButtonClicked(){
		Time.timeScale = 0;
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		PauseDialogue.SetActive (true);
	}	

	#region Accelerate
	public void SpeedUpCar(){
		// Sets the flag on the first MoveCarScript found; SpeedDownCar clears it.
		FindObjectOfType<MoveCarScript>().isSpeedButtonPressed = true;

	}
	#endregion
	#region Hand Break
	public void SpeedDownCar(){		
		FindObjectOfType<MoveCarScript>().isSpeedButtonPressed = false;
	}
	#endregion
	#region Reward add
	public void DoubleReward(int rewardedcash){
		int previousCash = PlayerPrefs.GetInt ("UserCash");
	
		// When an ad is ready, the argument is replaced with 1000 and added, the label set to 2000
		// and the button hidden for the level; otherwise the saved cash is written back unchanged.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
			
		ispressed = true;
		rewardedcash = 1000;
			previousCash = previousCash  + rewardedcash;
			rewardtext.text = "2000";
		}
		PlayerPrefs.SetInt ("UserCash", previousCash);
	}

	#endregion
}
