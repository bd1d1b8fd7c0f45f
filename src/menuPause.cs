/*
 * Toggles a pause menu with the Start button. Pausing stops game time, plays a sound, darkens the
 * screen with fadeinout, loads the stored settings into the sliders and mutes both mixer groups.
 * Resuming reverses this and restores the stored levels. While paused, each frame copies the
 * slider values into start_controller's statics and PlayerPrefs. The quit button resets the stage
 * and loads the logo scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class menuPause : MonoBehaviour {
	AudioSource audio;
	public AudioMixer masterMixer; 

	public Button pauseButton;

	public Button resumeButton;
	public Button quitButton;
	public Slider fxSlider;
	public Slider musicSlider;
	public Slider panelSlider;
	public Slider moveRatioSlider;

	public Text Paused;
	public Text gameOver;

	public Text fxText;
	public Text musicText;
	public Text panelText;
	public Text moveText;

	public Image panelL;
	public Image panelR;

	public Image fadeInOut;

	public GameObject player1;

	public AudioClip snd;

	public bool menu;

	void Start () {

		fadeInOut = GameObject.Find ("Canvas/Canvas/fadeinout").GetComponent<Image> ();

		panelL = GameObject.Find ("Canvas/Canvas/Panel").GetComponent<Image> ();
		panelR = GameObject.Find ("Canvas/Canvas/PanelR").GetComponent<Image> ();

		SetSound (start_controller.fxLevel, start_controller.musicLevel);
		moveRatioSlider.value = start_controller.moveRatio;
		audio = GetComponent<AudioSource> ();
		resumeButton.onClick.AddListener (() => ButtonClicked (0));
		quitButton.onClick.AddListener (() => ButtonClicked (1));
	}

	void Update () {


		if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1) || Input.GetMouseButtonDown (2)) {
			resumeButton.Select ();
		}

		// Because this runs every frame, moving the panel slider while paused updates the side
		// panels at once.
		panelL.color = new Color (panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color (panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);

		// The toggle is ignored while the player is dead. It runs before the menu block, so on the
		// pausing frame the sliders are loaded from the statics before that block copies them
		// back.
		if (Input.GetButtonDown ("Start") && !GameObject.Find ("Player1").GetComponent<player1>().dead) {
			if (menu) {
				Time.timeScale = 1;
				menu = false;
				fadeInOut.GetComponent<Image>().CrossFadeAlpha(0, 0, false);

				SetSound (start_controller.fxLevel, start_controller.musicLevel);
			} else {
				Time.timeScale = 0;
				audio.clip = snd;
				audio.Play ();
				menu = true;
				fadeInOut.GetComponent<Image>().CrossFadeAlpha(1, 0, false);
				fxSlider.value = start_controller.fxLevel;
				musicSlider.value = start_controller.musicLevel;
				panelSlider.value = start_controller.panelAlpha;
				moveRatioSlider.value = start_controller.moveRatio;
				// -80 dB is the lowest mixer group volume, which silences both groups while the
				// menu is open.
				SetSound (-80, -80);
			}
		}

		if (menu) {

			resumeButton.gameObject.SetActive (true);
			quitButton.gameObject.SetActive (true);
			Paused.gameObject.SetActive (true);
			fxSlider.gameObject.SetActive (true);
			musicSlider.gameObject.SetActive (true);
			panelSlider.gameObject.SetActive (true);

			gameOver.GetComponent<Text> ().enabled = false;

			fxText.GetComponent<Text> ().enabled = true;
			musicText.GetComponent<Text> ().enabled = true;
			panelText.GetComponent<Text> ().enabled = true;

			// Update keeps running at timeScale 0, so the menu can still read input and sliders
			// while the game is frozen.
			Time.timeScale = 0;

			start_controller.fxLevel = fxSlider.value;
			start_controller.musicLevel = musicSlider.value;
			start_controller.panelAlpha = panelSlider.value;
			start_controller.moveRatio = moveRatioSlider.value;

			PlayerPrefs.SetFloat ("fxLevel", start_controller.fxLevel);
			PlayerPrefs.SetFloat ("musicLevel", start_controller.musicLevel);
			PlayerPrefs.SetFloat ("panelAlpha", start_controller.panelAlpha);
			PlayerPrefs.SetFloat ("moveRatio", start_controller.moveRatio);
		} else {
			resumeButton.gameObject.SetActive (false);
			quitButton.gameObject.SetActive (false);
			Paused.gameObject.SetActive (false);
			fxSlider.gameObject.SetActive (false);
			musicSlider.gameObject.SetActive (false);
			panelSlider.gameObject.SetActive (false);
			gameOver.GetComponent<Text> ().enabled = true;

			fxText.GetComponent<Text> ().enabled = false;
			musicText.GetComponent<Text> ().enabled = false;
			panelText.GetComponent<Text> ().enabled = false;
		}
		// Every Start press puts the selection on resume, whether or not the toggle ran.
		if (Input.GetButtonDown ("Start")) {
			resumeButton.Select ();
		}
	}

	/// <summary>
	/// Index 0 resumes the same way the Start toggle does. Index 1 clears the pause flag and the
	/// stage counter, then loads logo.
	/// </summary>
	void ButtonClicked (int buttonNo) {
		if (buttonNo == 0) {
			SetSound (start_controller.fxLevel, start_controller.musicLevel);

			fadeInOut.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
			Time.timeScale = 1;
			menu = false;
		}
		else if (buttonNo == 1) {
			menu = false;
			start_controller.stage = 0;

			Application.LoadLevel ("logo");
		}
	}

	void SetSound(float soundLevelFX, float soundLevelMusic) {
		masterMixer.SetFloat("fxLevel", soundLevelFX); 
		masterMixer.SetFloat("musicLevel", soundLevelMusic); 
	}
}
