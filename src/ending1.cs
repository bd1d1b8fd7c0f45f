/*
 * Plays the closing explosion scene. Start sets up the camera and canvas for one of three
 * orientations from start_controller.tateMode and fades in. It also records the best score for the
 * current difficulty and raises the unlock level, saving both with PlayerPrefs. Update then runs a
 * frame-counted sequence of explosions, a sound, a ship, a fade out and the load of "ending2".
 * After frame 120 the "shot" button jumps straight to "ending2".
 */
using UnityEngine;
using UnityEngine.UI;

public class ending1 : MonoBehaviour {


	public Image fadeInOut;

	int counter = 0;
	public Rigidbody2D bomb;
	public Rigidbody2D ship;
	public Rigidbody2D bomba;
	public Rigidbody2D bombaFinal;
	public Text textEnd;

	AudioSource audio;
	public AudioClip explosioFinal;
	
	public GameObject canvasRot;
	GameObject camera;
	Vector3 size;
	public Image panelL;
	public Image panelR;

	void Start () {	
	
		if (start_controller.tateMode > 0) {
		}
		panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
		panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();
		// Only the transparency of the side panels changes; their colour is kept and the alpha
		// comes from start_controller.panelAlpha.
		panelL.color = new Color(panelL.color.r, panelL.color.g,panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color(panelR.color.r, panelR.color.g,panelR.color.b, start_controller.panelAlpha);
		
		canvasRot = GameObject.Find("Canvas/Canvas"); 
		
		
		this.camera = GameObject.Find("Main Camera");
		size = new Vector3(1,1,1);
		
		// Mode 0 is upright, with the canvas matched to height and the camera at z −7.2. Modes 1
		// and 2 turn the camera by ±90° and the canvas the opposite way so the UI reads upright,
		// move the camera to z −4 and enlarge the canvas 1.79 times. Any other value leaves the
		// scene as authored.
		if(start_controller.tateMode==0){
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
			this.camera.transform.position = new Vector3(this.camera.transform.position.x, this.camera.transform.position.y, -7.2f);
			this.camera.transform.localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localEulerAngles=new Vector3(0,0,0);
			canvasRot.GetComponent<Transform>().localScale = size;
			
		} else
		if(start_controller.tateMode==1){
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
			this.camera.transform.position = new Vector3(this.camera.transform.position.x, this.camera.transform.position.y, -4);
			this.camera.transform.localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localEulerAngles=new Vector3(0,0,-90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		} else
		if(start_controller.tateMode==2){
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
			this.camera.transform.position = new Vector3(this.camera.transform.position.x, this.camera.transform.position.y, -4);
			this.camera.transform.localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localEulerAngles=new Vector3(0,0,90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}
	
	// The fade image goes to alpha 0 over 3 seconds; the false argument makes the fade follow
	// Time.timeScale.
	fadeInOut.GetComponent<Image>().CrossFadeAlpha(0.0f,3f, false);
	
	audio = GetComponent<AudioSource>();
	
	// Each difficulty is checked against its own best, newRecord is set only on a strictly higher
	// score, and the best is written back even when it is unchanged.
	if (start_controller.dificulty == 0) {
			if (start_controller.score> start_controller.topScoreEasy) {
				start_controller.newRecord=1;
				start_controller.topScoreEasy = start_controller.score;
			
			}PlayerPrefs.SetInt("topScoreEasy", start_controller.topScoreEasy);
			
			// unlock1 only ever rises: Easy takes 0 to 1, Normal takes 0 or 1 to 2, Hard takes 2
			// to 3, and Hell leaves it alone. For example, finishing Hard with unlock1 = 1 leaves
			// it at 1.
			if (start_controller.unlock1 == 0) {
				start_controller.unlock1 = 1;
			}
	}
	
	if (start_controller.dificulty == 1) {
			if (start_controller.score> start_controller.topScoreNormal) {
				start_controller.newRecord=1;
				start_controller.topScoreNormal = start_controller.score;
			}PlayerPrefs.SetInt("topScoreNormal", start_controller.topScoreNormal);
			if (start_controller.unlock1 == 1) {
			start_controller.unlock1 = 2;
			}
			
			if (start_controller.unlock1 == 0) {
			start_controller.unlock1 = 2;
			}
	}
	
	if (start_controller.dificulty == 2) {
			if (start_controller.score> start_controller.topScoreHard) {
				start_controller.newRecord=1;
				start_controller.topScoreHard = start_controller.score;
			}PlayerPrefs.SetInt("topScoreHard", start_controller.topScoreHard);
			
			if (start_controller.unlock1 == 2) {
				start_controller.unlock1 = 3;
			}
	}
	
	if (start_controller.dificulty == 3) {
			if (start_controller.score> start_controller.topScoreHell) {
				start_controller.newRecord=1;
				start_controller.topScoreHell = start_controller.score;
			}PlayerPrefs.SetInt("topScoreHell", start_controller.topScoreHell);
	}
	
	
	// unlock1 is stored whatever the difficulty, and Save writes the preferences to disk now
	// rather than on quit.
	PlayerPrefs.SetInt("unlock1", start_controller.unlock1);
	PlayerPrefs.Save();
}

	void Update () {
		// Presses in the first 120 frames are ignored; all timings here count rendered frames, so
		// their length in seconds depends on frame rate.
		if (counter> 120) {
			if( Input.GetButtonDown("shot")){
				Application.LoadLevel("ending2");
			}
		}

		counter++;
		
// For an integer, counter % 15 < 1 means a multiple of 15, so frames 15, 30 … 990 spawn 66 bombs
// at random offsets up to ±0.5, each flipped by a scale of −1 on every axis.
if (counter >0 && counter < 1000 && counter % 15 < 1) {
			Rigidbody2D bombC = Instantiate(bomb, transform.position + new Vector3(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),0), transform.rotation);
			bombC.transform.localScale = new Vector3(1,1,1)*-1;
		}

		// Frames 540, 600, 660, 720 and 780 spawn five bombs, each starting at zero scale.
		if (counter > 500 && counter < 800 && counter % 60 < 1) {
			Rigidbody2D bombaC = Instantiate(bomba, transform.position, transform.rotation);
			bombaC.transform.localScale = new Vector3(1,1,1)*0;
		}
		
			// Frames 630 to 780 in steps of 30 spawn six final bombs, also at zero scale.
			if (counter > 600 && counter < 800 && counter % 30 < 1) {
			Rigidbody2D bombaCF = Instantiate(bombaFinal, transform.position, transform.rotation);
			bombaCF.transform.localScale = new Vector3(1,1,1)*0;
		}
		
		// The clip is assigned and Play is called on frames 601, 602 and 603; each call restarts
		// it, so it plays from the last one.
		if (counter > 600 && counter < 604) {
			audio.clip = explosioFinal;
			audio.Play();
		}			
		
		// The ship appears at frame 1400, at zero scale.
		if (counter == 1400) {
		Rigidbody2D shipC = Instantiate(ship, transform.position, transform.rotation);
			shipC.transform.localScale = new Vector3(1,1,1)*0;
		}
		
		if (counter == 1000) {
		
		}

		// The screen fades to opaque over 3 seconds from frame 2100, and 360 frames later, at
		// 2460, "ending2" loads.
		if (counter == 2100) {
		
			fadeInOut.GetComponent<Image>().CrossFadeAlpha(1f,3f, false);
		}
		if (counter == 2460) {
			Application.LoadLevel("ending2");
			
		}
	}
}
