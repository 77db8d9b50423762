/*
 * Shows the level grid with locks over unreached levels; a pick saves CurrentLevel, shows an
 * interstitial and loads that Level scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionScript : MonoBehaviour {

	public GameObject[] locks;
	int currentLevel;
	public GameObject Pleasewait;

	void Start (){
		Pleasewait.SetActive (false);
		Time.timeScale = 1;
		int totalplays = PlayerPrefs.GetInt ("totalLevels",1);

		// Covers all ten slots first, so locks needs at least ten entries, then clears the first
		// totalLevels: with 3, levels 1 to 3 open.
		for (int i = 0; i < 10; i++) {
			locks [i].SetActive (true);
		}
		for (int i = 0; i < totalplays && i < locks.Length; i++) {
			locks [i].SetActive (false);
		}
	}
	public void LevelButtonClicked(int level) {
		// Buttons pass a zero-based index; saved levels are one-based.
		PlayerPrefs.SetInt ("CurrentLevel",level+1);
		currentLevel = level + 1;

		Pleasewait.SetActive (true);
		Invoke ("LoadAd", 0);
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true; 

	}

	public void BackButtonClicked(){
		Application.LoadLevel ("MainMenu");
	}
	void showLoading(){
		
		Pleasewait.SetActive (false);
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Invoke ("LoadLevel", 0);
	
	}

	private void LoadAd()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		Invoke ("LoadLevel", 0);
		Invoke("showLoading",0);
	}

	private void LoadLevel()
	{
		Application.LoadLevel ("Level" + currentLevel);
	}

}
