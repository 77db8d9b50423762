using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame eases the car's local rotation toward targets built from the gameplay script's
/// spinners. It then drives the car forward along its own facing, at a speed held between 30 and
/// 40.
/// </summary>
public class MoveCarScript : MonoBehaviour {

	public Camera MainCamera;
	public float speed; //Car's speed
	private float xAngle, yAngle, zAngle; //The current X and Z value after the rotaion

	private Rigidbody rb;

	//these variables store "CAHNGE OF VALUES"
	private float curXValue, curYValue, curZValue;
	//these values stores the exact value the rotation takes
	private float targetXValue, targetYValue, targetZValue;

	public float smoothSpeedFactor; //Smooth speed value. Enough to make the rotation look smoother
	public bool isSpeedButtonPressed; //Boolean variable to check if speed button is pressed

	public static float yInitialVal; //This value stores the initial value of the Y axis in which car was facing at the start of game.
	//:: Using this value would help it face in the same direction where it was prior to using accelerometer
	private float yAccelerationInitialVal; //This value would be used to assign the initial angle in the Y axis
	// the value of downSpinner which employs accelerometer would be actualized from this value later.

	//This Gameobject would be used to show a message asking user to set the device.
	//:: This would be specifically used to set the device straight 
	//:: and prevent the car from occilating when left at straight.
	public GameObject AccelerometerDialogue;
	public static bool gameComplate;


	//This reference would be used to grab the values of variables that are calculated and stored in Gameplay Script
	public GamePlayScript gameplayscript;

	public bool israce;
	void OnEnable() {
		// The heading is recorded when the object is enabled, and again in Start. This gives the
		// yaw target a base before the first Update.
		yInitialVal = transform.localEulerAngles.y;
		// the initial and the current values of the y axis would be the same
		curYValue = yInitialVal;
	}
		
	/// <summary>
	/// From now on, this reading of acceleration y is subtracted from downSpinner in Update.
	/// Holding the device this way then counts as zero pitch.
	/// </summary>
	public void SetAccelerometer (){
		// Now we store the current acceleration value.
		// by doing so the car from now on assumes the current position of the device to be "straight"
		// a little turn in this position with route the car in that direction.
		// this behaviour is pre-defined in the following script.
		yAccelerationInitialVal = Input.acceleration.y;
		// We no longer need this instructional dialogue hence we hide it.
		AccelerometerDialogue.SetActive(false);
	}
	/// <summary>
	/// Update recomputes targetYValue every frame, so a value set here lasts only until the next
	/// frame.
	/// </summary>
	public void setUpValue (float up){
		//This method sets the upvalue from GamePlay script
		//which is used to predict whether the car has tilted or not.
		// This increases car's self stabilization.
		targetYValue = up;
		print(targetYValue);
	}
	// Use this for initialization
	void Start () {
		// VehicleNitro also changes this field of view, so it starts from 60 here.
		MainCamera.fieldOfView = 60f;
		isSpeedButtonPressed = false;
		gameComplate = true;
		targetXValue  = 0;
		curXValue = targetXValue;

		// Here we assign the value of y-axis initial value
		// (the value our car was facing at the time of loading the navigation scene)
		yInitialVal = transform.localEulerAngles.y;
		// this value is stil take into account until we press the set button
		// after pressing the set button our downspinner becomes the sole deciding factor .
		targetYValue  = 0;
		curYValue = yInitialVal;

		targetZValue  = 0;
		curZValue = targetZValue;
		xAngle = 0;
		yAngle = 0;
		zAngle = 0;
	}

	public void RightButtonDown(){
		israce = true; 
	}
	public void RightButtonUp(){
		israce = false; 
	}

	public void LeftButtonDown(){
	}


	void Update () {
		// Both branches compute the same targets, so for now the platform does not change
		// steering.
		if(Application.platform == RuntimePlatform.OSXEditor){
			// Pitch example: clamping to ±0.5 and dividing by 0.5 maps the input to -1..1, and
			// times 35 gives -35..35 degrees. A difference of 0.25 gives 17.5 degrees. Anything
			// past 0.5 stays at 35.
			targetXValue = Mathf.Clamp(gameplayscript.downSpinner - yAccelerationInitialVal, -0.5f, 0.5f)/0.5f * 35f ;
			// Yaw is measured from the recorded starting heading. A steerSpinner of 0.5 gives that
			// heading plus 35 degrees.
			targetYValue = Mathf.Clamp(gameplayscript.steerSpinner,-0.5f, 0.5f)/0.5f * 35f + yInitialVal;
			// Roll uses the same input with the sign flipped, so a full positive steer banks the
			// car -35 degrees.
			targetZValue = Mathf.Clamp(gameplayscript.steerSpinner, -0.5f, 0.5f)/0.5f * -35f ;
		} else {
			targetXValue = Mathf.Clamp(gameplayscript.downSpinner - yAccelerationInitialVal, -0.5f, 0.5f)/0.5f * 35f ;
			targetYValue = Mathf.Clamp(gameplayscript.steerSpinner,-0.5f, 0.5f)/0.5f * 35f + yInitialVal;
			targetZValue = Mathf.Clamp(gameplayscript.steerSpinner, -0.5f, 0.5f)/0.5f * -35f ;
		}
		// While the control is held, the smoothed yaw is thrown away and the current heading
		// becomes the new base. The car then holds its present direction.
		if (GamePlayScript.isControlPressed){
			// if the "set" button is pressed we change the null value of the steer-spinner
			// which was assuming that the car is facing straight at 0 changes
			// instead then it assumes where the car is currenlty facing as 0 deg(null)
			print("Hello ");
			// Mathf.SmoothStep clamps its factor to 0..1. At 60 fps with smoothSpeedFactor 3, the
			// factor is 0.05, which eases it to 0.00725, so each frame closes about 0.7% of the
			// gap. A smoothSpeedFactor of 0 freezes rotation.
			curXValue = Mathf.SmoothStep(curXValue, targetXValue, Time.deltaTime * smoothSpeedFactor);
			curYValue = Mathf.SmoothStep(curYValue, targetYValue, Time.deltaTime * smoothSpeedFactor);
			curZValue = Mathf.SmoothStep(curZValue, targetZValue, Time.deltaTime * smoothSpeedFactor);
			// this assumption transforms our car y-axis in to the new head (Z-forwardaxis)
			curYValue = transform.localEulerAngles.y;
			//This would be the new initial value of y-axis

			yInitialVal = transform.localEulerAngles.y;
			// we also transform the value of y to denote this into the current y-axis value
			yAngle = transform.localEulerAngles.y;
			// this assignment is necessary other wise the car would slowlry
			// change its turn ignoring the pressing of the "set button"
		}
		if(!GamePlayScript.isControlPressed){
			curXValue = Mathf.SmoothStep (curXValue, targetXValue, Time.deltaTime * smoothSpeedFactor);
			curYValue = Mathf.SmoothStep (curYValue, targetYValue, Time.deltaTime * smoothSpeedFactor);
			curZValue = Mathf.SmoothStep (curZValue, targetZValue, Time.deltaTime * smoothSpeedFactor);
		}
		xAngle = curXValue;
		yAngle = curYValue;
		zAngle = curZValue;

		// Euler angles are written directly each frame and replace any rotation set elsewhere on
		// this transform.
		transform.localEulerAngles = new Vector3(xAngle, yAngle, zAngle);
		transform.Translate (Vector3.forward*Time.deltaTime*speed);
		if (isSpeedButtonPressed) {
			// Speed changes by 5 per second, so going from 30 to 40 takes 2 seconds. The clamp
			// also lifts any starting speed below 30 up to 30 on the first frame.
			speed = Mathf.Clamp (speed+ Time.deltaTime * 5f, 30f, 40f);
		} else {
			speed = Mathf.Clamp (speed - Time.deltaTime * 5f, 30f, 40f);
		}
		
			
	}


	/// <summary>
	/// SpeedUpCar and SpeedDownCar are meant as a press/release pair, so speed builds only while
	/// the button is held.
	/// </summary>
	public void SpeedUpCar(){
		isSpeedButtonPressed = true;
	}

	public void SpeedDownCar(){
		isSpeedButtonPressed = false;
	}


}
