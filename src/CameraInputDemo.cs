using UnityEngine;
using SWS;


public class CameraInputDemo : MonoBehaviour {

	private splineMove myMove;

	public string infoText = "Welcome to this customized input example";

	void Start () {
		myMove = this.gameObject.GetComponent<splineMove>();
		// The tween is created and then paused at once, so the first move waits for the up arrow.
		myMove.StartMove();
		myMove.Pause();
	}
	
	
	void Update () {
		//we want the user to wait for the first move that we resume with up arrow
		if(myMove.tween == null || !myMove.tween.isPaused) return;
		
		// Up arrow only matters while the tween is paused.
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			myMove.Resume();
		}
	}
	
	public void OnGUI(){
		//we don't want any GUI shown when doing normal movement
		if(myMove.tween!=null && !myMove.tween.isPaused) return;

		// A 150 by 100 box on the right edge, starting halfway down the screen. The label sits 20
		// px in and 10 px down.
		GUI.Box(new Rect(Screen.width - 150,(Screen.height/2),150,100),string.Empty);
		Rect labelDim = new Rect(Screen.width - 130,(Screen.height/2 )+10,110,90);
		GUI.Label(labelDim, infoText);
	
	}

	public void ShowInformation(string text){
		infoText = text;
	}
}
