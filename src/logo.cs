/*
 * Shows the logo splash. Start reads the saved layout mode and panel alpha from PlayerPrefs and
 * lays out the rotated canvas. Update then counts frames to reveal the logo with a sound, fade out
 * and load the start scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class logo : MonoBehaviour {
	public Image fadeInOut;

	int counter;

	int tateMode;

	float panelAlpha;


	AudioSource audio;
	public AudioClip sound;

	public GameObject canvasRot;
	Vector3 size;



	public Image panelL;
	public Image panelR;
	void Start () {

		// At 60 frames per second each counter step is about 1/60 second, so 100 frames is roughly
		// 1.7 seconds.
		Application.targetFrameRate = 60;
		Input.multiTouchEnabled = false;
		Cursor.visible = false;

		// Missing keys return 0, so a first run gets the unrotated layout and fully transparent
		// side panels.
		tateMode = PlayerPrefs.GetInt ("tateMode");
		panelAlpha = PlayerPrefs.GetFloat ("panelAlpha");

		audio = GetComponent<AudioSource> ();

		canvasRot = GameObject.Find ("Canvas/Canvas");

		size = new Vector3(1f,1f,1f);

		panelL = GameObject.Find ("Canvas/Canvas/Panel").GetComponent<Image> ();
		panelR = GameObject.Find ("Canvas/Canvas/PanelR").GetComponent<Image> ();

		panelL.color = new Color (panelL.color.r, panelL.color.g, panelL.color.b, panelAlpha);
		panelR.color = new Color (panelR.color.r, panelR.color.g, panelR.color.b, panelAlpha);

		if (tateMode == 0) {

			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 1;
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 0);
			canvasRot.GetComponent<Transform> ().localScale = size;

		} else if (tateMode == 1) {

			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0;
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, -90);
			canvasRot.GetComponent<Transform> ().localScale = size*1.79f;

		} else if (tateMode == 2) {

			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0;
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 90);
			canvasRot.GetComponent<Transform> ().localScale = size*1.79f;
		}
	}

	void Update () {
		counter ++;
		if (counter == 100) {
			// A zero duration clears fadeInOut at once. At 300 it fades back to opaque over one
			// second, and at 400 the start scene loads.
			fadeInOut.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
			audio.clip = sound;
			audio.Play ();
		}
		if (counter == 300) {
			fadeInOut.GetComponent<Image>().CrossFadeAlpha(1, 1, false);
		}
		if (counter == 400) {
			
			Application.LoadLevel ("start");
		}
	}
}
