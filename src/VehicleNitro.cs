/*
 * Boosts a rigidbody car while nitro is on: each physics step in acceleration mode adds forward
 * acceleration below a speed cap, widens the camera view toward EndLook and shows two
 * afterburners, and once nitro is off the view narrows back to startLook. A held button or a
 * tagged pickup turns nitro on, and leaving the pickup turns it off five seconds later. The flag
 * is static, so every instance shares it.
 */
using UnityEngine;
using UnityEngine.UI;


	public class VehicleNitro : MonoBehaviour
	{
		public enum Mode
		{
			Acceleration,
			Impulse
		}

		public Mode mode = Mode.Acceleration;
		public float value = 10f;
		public float maxVelocity = 50f;
	public float startLook;

	public float EndLook;

	public static bool NitroClicked;

	public Camera MainCamera;

	private bool isnitrofinish;

	private Rigidbody m_rigidbody;

	private bool isNitro;

	private GameObject Car1AfterBurner1,Car1AfterBurner2;

	private GameObject Nitrobutton1;

	private bool isambient;

	/// <summary>
	/// GameObject.Find only finds active objects, so the burners are looked up here before Start
	/// hides them.
	/// </summary>
	void Awake(){

		Car1AfterBurner1 = GameObject.Find ("Nitroburner1");
		Car1AfterBurner2 = GameObject.Find ("Nitroburner2");
	}
	void Start(){

		isnitrofinish = true;
		NitroClicked = false;
		Car1AfterBurner1.SetActive (false);
		Car1AfterBurner2.SetActive (false);

	}
		void OnEnable()
		{
			m_rigidbody = GetComponent<Rigidbody>();
		}

		void FixedUpdate()
		{
			if(mode == Mode.Acceleration)
			{

			if (NitroClicked) {
				if (m_rigidbody.velocity.magnitude < maxVelocity) {
					isNitro = true;
					m_rigidbody.AddRelativeForce (Vector3.forward * value, ForceMode.Acceleration);

					// Inside FixedUpdate, Time.deltaTime gives the fixed step, so at 0.02 s the
					// view widens 0.8 degrees per step and reaches an EndLook of 80 from 60 in 25
					// steps.
					if (MainCamera.fieldOfView < EndLook) {
						MainCamera.fieldOfView += 40f * Time.deltaTime;
					}
						
					if(MainCamera.fieldOfView > EndLook){
						MainCamera.fieldOfView = EndLook;
					}
					
					Car1AfterBurner1.SetActive (true);
					Car1AfterBurner2.SetActive (true);
				}
			}
			if (!NitroClicked) {

				isNitro = false;
				Car1AfterBurner1.SetActive (false);
				Car1AfterBurner2.SetActive (false);

			}
		}
		if (MainCamera.fieldOfView > startLook && !isNitro) {
			
			MainCamera.fieldOfView -= 60f * Time.deltaTime;

		} 
		if (MainCamera.fieldOfView < startLook && !isNitro) {
			
			MainCamera.fieldOfView = startLook;

		} 

		}
	public void NitroButtonClickedDown1(){

		NitroClicked = true;
		// Cancelling the pending call keeps a timer left by an earlier exit from switching off
		// nitro that has just been started.
		CancelInvoke ("ambientintensity");
		Car1AfterBurner1.SetActive (true);
		Car1AfterBurner2.SetActive (true);
	}

	public void NitroButtonClickedUp1(){

		NitroClicked = false;
		Car1AfterBurner1.SetActive (false);
		Car1AfterBurner2.SetActive (false);
	}

	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Collider> ().tag.Equals ("Nitro")) {

			print ("nitro");
			NitroClicked = true;
			CancelInvoke ("ambientintensity");

		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag.Equals ("Nitro")) {

			Invoke ("ambientintensity", 5f);

		} 

	}

	public void ambientintensity(){

		NitroClicked = false;
		print("nitro" + NitroClicked);

			
	}
}
