/*
 * Drives a settings panel: it loads the saved graphics and music choices into UI sprites, the
 * quality level and a music source's volume, then lets arrow buttons step through units, graphics
 * and music states, saving each new state to PlayerPrefs. Each control keeps its current state in
 * an int field that the arrow handlers both test and advance, so the field, the saved key and the
 * sprite change together. Showing and hiding the panel also swaps the settings and back buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingButtonHandler : MonoBehaviour {

	int settingControl ;
	int MatricsControl ;
	int GraphicsControl ;

	int MusicControl;


	Image SteeringMode;
	public Image Matrics;
	public Image Graphics;
	Image Music;

	AudioSource audio;
	GameObject Sound;
	public GameObject SettingMenu;
	GameObject Back;
	GameObject settingButton;
	Text cashText;


	/// <summary>
	/// Scene objects are looked up by name here, and Start relies on them being set, since Awake
	/// runs before any Start.
	/// </summary>
	void Awake(){
		settingButton = GameObject.Find ("setting");
		cashText = GameObject.Find("Totalcash").GetComponent<Text>();
		Back = GameObject.Find ("Back");
		Music = GameObject.Find ("On").GetComponent<Image>();
	}
	// Use this for initialization
	void Start () {
	
		Back.SetActive (false);
		SettingMenu.SetActive (false);
		// The cash label shows the saved total with a leading space; a missing key reads as 0.
		cashText.text = " "+PlayerPrefs.GetInt ("UserCash");
		Sound = GameObject.Find("MMSound");
		audio = Sound.GetComponent<AudioSource>();
	
		//default setting drive
		settingControl = 4;

		//default Matrics
		MatricsControl = 1;

		//default Graphics
		// Saved graphics states: 1 shows high with quality level 4, 2 shows medium with level 2, 3
		// shows low with level 0. A missing key counts as 1. Any other value leaves quality
		// unchanged.
		int gc = PlayerPrefs.GetInt ("GraphicsControls", 1);
		GraphicsControl = gc;
		if (gc == 1) {
			Graphics.sprite = Resources.Load<Sprite> ("high");
			QualitySettings.SetQualityLevel(4);
		} else if (gc == 2) {
			Graphics.sprite = Resources.Load<Sprite> ("medium");
			QualitySettings.SetQualityLevel(2);
		} else if (gc == 3) {
			Graphics.sprite = Resources.Load<Sprite> ("low");
			QualitySettings.SetQualityLevel(0);
		}

		//default Music
		// Music state 1 sets volume to 1 and state 2 mutes. A missing key counts as 1.
		int MC = PlayerPrefs.GetInt("MusicControl", 1);
		MusicControl = MC;
		if (MC == 1) {
			audio.volume = 1f;
			Music.sprite = Resources.Load<Sprite>("On");
		} else if (MC == 2) {
			audio.volume = 0f;
			Music.sprite = Resources.Load<Sprite>("off");
		}
	}
	/// <summary>
	/// Units have only two states, so this and the right-hand handler do the same thing: state 1
	/// saves 2 and shows the "kmh" sprite, state 2 saves 1 and shows "mph", then the field flips.
	/// </summary>
	public void LeftButtonMatrics (){
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt ("MatricsControl", 2);
			Matrics.sprite = Resources.Load<Sprite>("kmh");
		} else if (MatricsControl == 2) {
			PlayerPrefs.SetInt ("MatricsControl", 1);
			Matrics.sprite = Resources.Load<Sprite>("mph");
		}
		if (MatricsControl == 1) {
			MatricsControl = 2;
		} else {
			MatricsControl--;
		}
	}

	public void RightButtonMatrics (){
		if (MatricsControl == 1) {
			PlayerPrefs.SetInt ("MatricsControl", 2);
			Matrics.sprite = Resources.Load<Sprite>("kmh");
		} else if (MatricsControl == 2) {
			PlayerPrefs.SetInt ("MatricsControl", 1);
			Matrics.sprite = Resources.Load<Sprite>("mph");
		}
		if (MatricsControl == 2) {
			MatricsControl = 1;
		} else {
			MatricsControl++;
		}
	}
	/// <summary>
	/// Steps backwards through three graphics states, 1 to 3, 3 to 2, 2 to 1, saving the state it
	/// moves to; from 2, for instance, it saves 1, shows "high" and sets quality 4, and the field
	/// becomes 1.
	/// </summary>
	public void LeftButtonGraphics(){

		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt ("GraphicsControls", 3);
			Graphics.sprite = Resources.Load<Sprite>("low");
			QualitySettings.SetQualityLevel(0);
		} else if (GraphicsControl == 2) {
			PlayerPrefs.SetInt ("GraphicsControls", 1);
			Graphics.sprite = Resources.Load<Sprite>("high");
			QualitySettings.SetQualityLevel(4);
		} else if (GraphicsControl == 3) {
			PlayerPrefs.SetInt ("GraphicsControls", 2);
			Graphics.sprite = Resources.Load<Sprite>("medium");
			QualitySettings.SetQualityLevel(2);
		}
		if (GraphicsControl == 1) {
			GraphicsControl = 3;

		} else {
			GraphicsControl--;
		}
	}

	/// <summary>
	/// Steps forwards, 1 to 2, 2 to 3 and 3 back to 1, using the same saved values, sprites and
	/// quality levels as the left button.
	/// </summary>
	public void RightButtonGraphics(){

		if (GraphicsControl == 1) {
			PlayerPrefs.SetInt ("GraphicsControls", 2);
			Graphics.sprite = Resources.Load<Sprite>("medium");
			QualitySettings.SetQualityLevel(2);
		} else if (GraphicsControl == 2) {
			PlayerPrefs.SetInt ("GraphicsControls", 3);
			Graphics.sprite = Resources.Load<Sprite>("low");
			QualitySettings.SetQualityLevel(0);
		} else if (GraphicsControl == 3) {
			PlayerPrefs.SetInt ("GraphicsControls", 1);
			Graphics.sprite = Resources.Load<Sprite>("high");
			QualitySettings.SetQualityLevel(4);
		}
		if (GraphicsControl == 3) {
			GraphicsControl = 1;

		} else {
			GraphicsControl++;
		}
	}

	/// <summary>
	/// Music also has two states, so left and right both flip it: from 1 it mutes and saves 2, from
	/// 2 it restores full volume and saves 1.
	/// </summary>
	public void LeftButtonMusic(){
		
		if (MusicControl == 1) {
			audio.volume = 0f;
			PlayerPrefs.SetInt ("MusicControl", 2);
			Music.sprite = Resources.Load<Sprite>("off");
		} else if (MusicControl == 2) {
			audio.volume = 1f;
			PlayerPrefs.SetInt ("MusicControl", 1);
			Music.sprite = Resources.Load<Sprite>("On");
		}
		if (MusicControl == 1) {
			MusicControl = 2;

		} else {
			MusicControl--;
		}
	}

	public void RightButtonMusic(){
		
		if (MusicControl == 1) {
			audio.volume = 0f;
			PlayerPrefs.SetInt ("MusicControl", 2);
			Music.sprite = Resources.Load<Sprite>("off");
		} else if (MusicControl == 2) {
			audio.volume = 1f;
			PlayerPrefs.SetInt ("MusicControl", 1);
			Music.sprite = Resources.Load<Sprite>("On");
		}
		if (MusicControl == 2) {
			MusicControl = 1;

		} else {
			MusicControl++;
		}

	}
		
	public void SettingButtonClicked(){

		ShowSettingDialogue ();

	}

	public void ShowSettingDialogue(){

		SettingMenu.SetActive (true);
		settingButton.SetActive (false);
		Back.SetActive (true);

	}

	/// <summary>
	/// Closing undoes the three visibility changes made by ShowSettingDialogue.
	/// </summary>
	public void BackButton(){

		HideSettingDialogue ();

	}
	public void HideSettingDialogue(){

		SettingMenu.SetActive (false);
		settingButton.SetActive (true);
		Back.SetActive (false);
	

	}

}
