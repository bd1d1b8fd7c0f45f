/*
 * Runs the difficulty menu scene. Buttons set start_controller's static difficulty and continue
 * count and raise a flag. Once a flag is up, Update disables every button, fades fadeinout to
 * opaque and, when skipCounter reaches 120, loads the tutorial, music or start scene. Each frame
 * Update also re-applies the canvas layout for start_controller.tateMode, and it enables the hard
 * and soundtrack buttons only when unlock1 is 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class intro_controller : MonoBehaviour {

	AudioSource audio;

	public AudioClip sound;
	public AudioClip goBack;

	public Text TextIntro;
	public Text unlockText;

	public Button easyButton;
	public Button normalButton;
	public Button hardButton;
	public Button hellButton;
	public Button soundtrackButton;
	public Button backButton;
	public Button quitButton;

	/// <summary>
	/// Once ButtonClicked sets a flag, it stays set for the rest of the scene. skip, music and back
	/// all advance the one shared skipCounter.
	/// </summary>
	bool skip;
	bool music;
	bool back;
	bool quit;

	int skipCounter;

	public Image panelL;
	public Image panelR;

	public GameObject player1;
	public GameObject ship;
	public GameObject canvasRot;

	Vector3 size;
	void Start () {

		audio = GetComponent<AudioSource> ();

		player1 = GameObject.Find ("Player1");
		ship = GameObject.Find ("movePoint/ship");
		canvasRot = GameObject.Find ("Canvas/Canvas");
		size = new Vector3(1f,1f,1f);


		// Fades fadeinout from its current alpha to fully clear over one second as the scene
		// opens.
		GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (0f, 1f, false);

		// Each lambda passes a fixed index to ButtonClicked. easyButton sends 0, which cycles the
		// layout mode rather than choosing a difficulty.
		easyButton.onClick.AddListener (() => ButtonClicked (0));
		normalButton.onClick.AddListener (() => ButtonClicked (1));
		hardButton.onClick.AddListener (() => ButtonClicked (2));
		hellButton.onClick.AddListener (() => ButtonClicked (3));
		soundtrackButton.onClick.AddListener (() => ButtonClicked (4));
		backButton.onClick.AddListener (() => ButtonClicked (5));
		quitButton.onClick.AddListener (() => ButtonClicked (6));

		panelL = GameObject.Find ("Canvas/Canvas/Panel").GetComponent<Image> ();
		panelR = GameObject.Find ("Canvas/Canvas/PanelR").GetComponent<Image> ();

		panelL.color = new Color (panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color (panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);
	}
		
	void Update () {

		if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1) || Input.GetMouseButtonDown (2)) {
			normalButton.Select ();
		}

		// In mode 0 the inner canvas stays upright at scale 1 and the CanvasScaler matches height.
		// Modes 1 and 2 rotate it -90 or 90 degrees around Z, scale it by 1.79 and match width
		// instead.
		if (start_controller.tateMode == 0) {
			
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 1;
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 0);
			canvasRot.GetComponent<Transform> ().localScale = size;

		} else if (start_controller.tateMode == 1) {

			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0;
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, -90);
			canvasRot.GetComponent<Transform> ().localScale = size*1.79f;

		} else if (start_controller.tateMode == 2) {

			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0;
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 90);
			canvasRot.GetComponent<Transform> ().localScale = size*1.79f;
		}

		// This wrap runs after the layout switch, so a value above 2 leaves the layout unchanged
		// for that frame.
		if (start_controller.tateMode > 2) {
			start_controller.tateMode = 0;
		}



		// unlock1 values 0 and 1 give the same states. Any other value outside 0 to 2 leaves the
		// buttons as they were.
		if (start_controller.unlock1 == 0) {
			easyButton.interactable = true;
			normalButton.interactable = true;
			hardButton.interactable = false;
			soundtrackButton.interactable = false;

		} else if (start_controller.unlock1 == 1) {
			easyButton.interactable = true;
			normalButton.interactable = true;
			hardButton.interactable = false;
			soundtrackButton.interactable = false;

		} else if (start_controller.unlock1 == 2) {
			easyButton.interactable = true;
			normalButton.interactable = true;
			hardButton.interactable = true;
			soundtrackButton.interactable = true;

		}

		// This block runs every frame after the click, so it overrides the unlock states set
		// earlier. The scene loads on exactly the 120th frame after the click, about two seconds
		// at 60 frames per second.
		if (skip) {
			hardButton.interactable = false;
			easyButton.interactable = false;
			normalButton.interactable = false;
			backButton.interactable = false;
			soundtrackButton.interactable = false;
			quitButton.interactable = false;

			GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (1f, 1f, false);
			skipCounter++;
			if (skipCounter == 120) {
				SceneManager.LoadScene ("tutorial");
			}
		}
			
		if (music) {
			hardButton.interactable = false;
			easyButton.interactable = false;
			normalButton.interactable = false;
			backButton.interactable = false;
			soundtrackButton.interactable = false;
			quitButton.interactable = false;

			GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (1f, 1f, false);
			skipCounter++;
			if (skipCounter == 120) {
				SceneManager.LoadScene ("music");
			}
		}
		if (back) {
			hardButton.interactable = false;
			easyButton.interactable = false;
			normalButton.interactable = false;
			backButton.interactable = false;
			soundtrackButton.interactable = false;
			quitButton.interactable = false;

			GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (1f, 1f, false);
			skipCounter++;
			if (skipCounter == 120) {
				SceneManager.LoadScene ("start");
			}
		}
		if (quit) {
			Application.Quit ();
		}
	}
	/// <summary>
	/// Example: normalButton sends 1, which sets dificulty 1 with 8 continues and starts the fade
	/// to tutorial. hardButton sends 2 with 4 continues, and hellButton sends 3 with 10.
	/// </summary>
	void ButtonClicked (int buttonNo) {
		if (buttonNo == 0) {
			// Cycles 0, 1, 2, 0 and saves the value under tateMode so later scenes read the same
			// layout. Update applies it on the next frame.
			start_controller.tateMode = (start_controller.tateMode + 1) % 3;
			PlayerPrefs.SetInt ("tateMode", start_controller.tateMode);
			PlayerPrefs.Save ();


			audio.clip = sound;
			audio.Play ();
		}
		else if (buttonNo == 1) {
			start_controller.dificulty = 1;
			start_controller.continues = 8;
			skip = true;
			audio.clip = sound;
			audio.Play ();
		}
		else if (buttonNo == 2) {
			start_controller.dificulty = 2;
			start_controller.continues = 4;
			skip = true;
			audio.clip = sound;
			audio.Play ();
		}
		else if (buttonNo == 3) {
			
			start_controller.dificulty = 3;
			start_controller.continues = 10;
			skip = true;
			audio.clip = sound;
			audio.Play ();
		}
		else if (buttonNo == 4) {
			music = true;
			audio.clip = sound;
			audio.Play ();
		}
		else if (buttonNo == 5) {
			back = true;
			// PlayOneShot plays goBack at half volume without replacing the clip assigned to the
			// source.
			audio.PlayOneShot(goBack, 0.5F);
		}
		else if (buttonNo == 6) {
			quit = true;
		}

	}



}
