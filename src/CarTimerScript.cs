/*
 * Counts down each vehicle's time while GamePlayScript.isGameStarted is set and shows it as
 * minutes and seconds on a child TextMesh. At zero, objects named Vehicle1 to Vehicle4 show game
 * over and stop the bikes. Other objects are destroyed, and bike1 to bike4 raise the shared
 * GameConstant.counter. When that counter equals Total after time is over, Update shows the
 * game-complete screen. TimeBonus triggers add time, capped at TotalTime.
 */
using UnityEngine;
using UnityEngine.UI;


public class CarTimerScript : MonoBehaviour {

	public float TotalTime;

	private TextMesh TimeText;
	private float currentTime;
	private Image fill;

	private bool isTimeOver;
	public int timeadded;
	public int Total;

	private float playertime;
	public Image cartimer;
	void Awake()
	{
		// Needs a child named "timeText" with a TextMesh; Awake runs before the first Update reads
		// it.
		TimeText = transform.Find ("timeText").GetComponent<TextMesh> ();
	}

	// Use this for initialization
	void Start () {
	
		currentTime = TotalTime;
		isTimeOver = false;
	}

	// Update is called once per frame
	void Update () {
		if (GamePlayScript.isGameStarted && !isTimeOver) 
		{
			currentTime -= Time.deltaTime;
			if(this.gameObject.name == "bike1" || this.gameObject.name == "bike2" || this.gameObject.name == "bike3" || this.gameObject.name == "bike4" || this.gameObject.name == "bike5")
			{
				cartimer.fillAmount = currentTime/TotalTime;
			}

			TimeText.text = ToMinuteSeconds (currentTime);
		} 

		if (currentTime <= 0 && !isTimeOver) {
			TimeOver();
		}

		if (GameConstant.counter == Total && isTimeOver) {
		gameComplete ();
		// Raising Total stops this check from matching again on later frames.
		Total++;
		}
	}

	private void TimeOver()
	{
				
		if(this.gameObject.name == "Vehicle1" || this.gameObject.name == "Vehicle2"  || this.gameObject.name == "Vehicle3"  || this.gameObject.name == "Vehicle4")
		{
			FindObjectOfType<GamePlayScript>().ShowGameOver();
			FindObjectOfType<FinalPositionScript>().STOPBIKES();
			Destroy (this.gameObject);
			isTimeOver = true;

		}
		else
		{
			Destroy(this.gameObject);
		}
		// Destroy takes effect only after the current frame, so the name check and counter update
		// below still run.
		if(this.gameObject.name == "bike1" || this.gameObject.name == "bike2" || this.gameObject.name == "bike3"  || this.gameObject.name == "bike4")
		{
			GameConstant.counter ++;
			if (GameConstant.counter == Total)
			{
				// Update completes the level later in this frame.
				isTimeOver = true;
			}
			else{
				this.enabled = false;
			}												
		}


	}
		 
	private void gameComplete()
	{
		FindObjectOfType<GamePlayScript>().ShowGameComplete();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals("TimeBonus")) 
		{
			AddTime ();
		}
	}

	private void AddTime()
	{
		currentTime += timeadded;
		if(this.gameObject.name == "bike1" || this.gameObject.name == "bike2" || this.gameObject.name == "bike3" || this.gameObject.name == "bike4")
		{
			cartimer.fillAmount = currentTime/TotalTime;
		}
		if (currentTime > TotalTime) 
		{
			currentTime = TotalTime;
		}
	}

	private string ToMinuteSeconds(float time)
	{
	
		// Truncates to whole seconds: 125.7 gives 2 and 5, shown as "2 : 05".
		int minutes = (int)time/60;
		int seconds = (int)time%60;

		if(seconds < 10)
		{
			return minutes+" : 0"+seconds;
		}

		return minutes+" : "+seconds;
	}

}
