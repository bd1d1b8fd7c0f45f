/*
 * Runs the closing screen. It fades a full-screen overlay image out, slides a text object upward,
 * and while auto mode is on it re-rolls three color picks every 250 frames. A click on nextButton
 * sets fadeOut. After that, Update fades the overlay back in and, 500 frames later, resets the
 * stage and loads the next scene, which it picks from start_controller.timesPlayed.
 */
using UnityEngine;
using UnityEngine.UI;

public class fondo : MonoBehaviour {

	public GameObject piece;
	public GameObject hamster;
	public GameObject movePoint;
	public GameObject boss;
	public GameObject canvas;
	public GameObject canvasFade;
	GameObject camera;
	public Button nextButton;
	public Text TextCredits;
	float posX=2;
	float posY=2;
	int x;
	int y;
	int numX=25;
	int numY=25;
	int counter=0;
	int lowCounter=0;
	int basePoint=0;
	float camSpeed;
	bool bossMode;
	int screenShotCounter=0;
	public int autoModeCounter=0;
	public bool fadeOut=false;
	int fadeOutCounter=0;
	public bool autoMode=true;
	public Rigidbody2D missile;
	int colorCounter=0;
	int colorCounter2=0;
	int colorCounter3=0;
	public Color color01;
	public Color color02;
	public Color color03;
	public Color color04;
	public Color color05;
	public Color color06;
	public Color color07;
	public Color color08;
	Color actualColor01;
	Color actualColor02;
	Color actualColor03;
	public GameObject[] pieces;
	public GameObject[] pieces2;

	void Start () {


		for(int x=0; x<numX; x++){
			for(int y=0; y<numY; y++){
			}
		}

		// Reassigns canvas to the Canvas/Text object found by path, replacing any Inspector value;
		// this is the object Update slides upward.
		canvas = GameObject.Find ("Canvas/Text");
		camera=GameObject.Find ("Camera");
		pieces = GameObject.FindGameObjectsWithTag ("piece");
		nextButton.onClick.AddListener(TaskOnClick);
		autoMode = true;

		// Alpha goes to 0 over 8 seconds; the true argument makes the fade ignore Time.timeScale.
		GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (0, 8.0f,true);
		Destroy (GameObject.Find ("introMusicController"));

	}

	void Update () {

		if (fadeOut==true) {
			
			// This crossfade toward full alpha over 2 seconds is issued on every frame while
			// fadeOut holds.
			GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (1, 2, false);
			fadeOutCounter++;
			// Counts frames, not seconds, so the delay depends on frame rate: at 60 fps, 500
			// frames is about 8.3 seconds. The stage is reset to 0 before either scene loads.
			if(fadeOutCounter == 500){
				start_controller.stage=0;
				if (start_controller.timesPlayed >= 58) {
					Application.LoadLevel ("logo");
				} else {
					Application.LoadLevel ("unlockables");
				}
			}
		}


		
		// Maps colorCounter 0-6 to a color, with 4 picking color07 and 5 and 6 picking color05 and
		// color06; any value outside 0-6 leaves actualColor01 as it was. The two blocks below
		// apply the same mapping to the other counters.
		if (colorCounter== 0) {
			actualColor01=color01;
		} else if (colorCounter== 1) {
			actualColor01=color02;
		} else if (colorCounter== 2) {
			actualColor01=color03;
		} else if (colorCounter== 3) {
			actualColor01=color04;
		} else if (colorCounter==5) {
			actualColor01=color05;
		} else if (colorCounter==6) {
			actualColor01=color06;
		} else if (colorCounter==4) {
			actualColor01=color07;
		
		}

		if (colorCounter2== 0) {
			actualColor02=color01;
		} else if (colorCounter2== 1) {
			actualColor02=color02;
		} else if (colorCounter2== 2) {
			actualColor02=color03;
		} else if (colorCounter2== 3) {
			actualColor02=color04;
		} else if (colorCounter2==5) {
			actualColor02=color05;
		} else if (colorCounter2==6) {
			actualColor02=color06;
		} else if (colorCounter2==4) {
			actualColor02=color07;
			
		}

		if (colorCounter3== 0) {
			actualColor03=color01;
		} else if (colorCounter3== 1) {
			actualColor03=color02;
		} else if (colorCounter3== 2) {
			actualColor03=color03;
		} else if (colorCounter3== 3) {
			actualColor03=color04;
		} else if (colorCounter3==5) {
			actualColor03=color05;
		} else if (colorCounter3==6) {
			actualColor03=color06;
		} else if (colorCounter3==4) {
			actualColor03=color07;
			
		}


		foreach (GameObject piece in pieces) {
			
		}

		//subir hud
		Vector3 position = canvas.transform.position;
		// Raises the text 30 units per second of frame time until its y reaches 370, so the last
		// step can overshoot 370 slightly.
		if (position.y < 370) {
			canvas.transform.position = new Vector3 (canvas.transform.position.x, (canvas.transform.position.y) + Time.deltaTime*30, canvas.transform.position.z);
		}


		//modo auto random colors
		autoModeCounter++;
		// Fires once per 250 frames, first on frame 245. Integer Random.Range excludes 7, so each
		// pick is 0-6, matching the mapping above.
		if (autoMode == true && autoModeCounter  % 250 == 245) {
			colorCounter = Random.Range (0, 7);
			colorCounter2 = Random.Range (0, 7);
			colorCounter3 = Random.Range (0, 7);
		}
		
		counter++;
		if (counter < 100)
		{
		}
	}

	void TaskOnClick(){

		// Only raises the flag; the fade and the scene change happen in Update.
		fadeOut = true;

	}

}//FIN CLASS
