/*
 * Plays the second escape cutscene on a step counter. It repeats escape1's tateMode layout, fades
 * in, flips the ship through four sprites and shakes the camera. It fades out at step 400 and
 * loads ending1 at step 600, and the shot button skips there once counter passes 120.
 */
using UnityEngine;
using UnityEngine.UI;

public class escape2 : MonoBehaviour {
	
	public Button Next;
	
	public GameObject ship;
	
	private AudioSource audio;
	public AudioClip snd1;
	public AudioClip snd2;
	public AudioClip snd3;
	
	public Image fadeInOut;

	private int counter;
	private int hamsterSpriteIndex;
	
	public GameObject camera;
	
	public Sprite Sprite1;
	public Sprite Sprite2;
	public Sprite Sprite3;
	public Sprite Sprite4;
	
	
	public GameObject canvasRot;

	Vector3 size;
	
	public Image panelL;
	public Image panelR;
	
	private float shakeRange = 0.05f;
	
	// Use this for initialization
	void Start () {
		canvasRot = GameObject.Find("Canvas/Canvas");
		camera = GameObject.Find ("Main Camera");
		
		size = new Vector3 (1f, 1f, 1f);
		
		// Side panels take start_controller.panelAlpha in every tateMode.
		if (start_controller.tateMode > 0) {
		}
			panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
			panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();
			panelL.color = new Color(panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
			panelR.color = new Color(panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);
		
		if (start_controller.tateMode == 0) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 1f;
			camera.transform.position = new Vector3 (camera.transform.position.x, camera.transform.position.y, -7.2f);
			camera.transform.localEulerAngles = new Vector3 (0, 0, 0);
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 0);
			canvasRot.GetComponent<Transform> ().localScale = size;
			
		} else if (start_controller.tateMode == 1) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0f;
			// Rotated modes place the camera at z -5 here, against -3 in escape1. There is no
			// preset scale, so an unlisted tateMode keeps the scene's own canvas scale.
			camera.transform.position = new Vector3 (camera.transform.position.x, camera.transform.position.y, -5f);
			camera.transform.localEulerAngles = new Vector3 (0, 0, 90);
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, -90);
			canvasRot.GetComponent<Transform>().localScale = size*1.79f;
		} else if (start_controller.tateMode == 2) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0f;
			camera.transform.position = new Vector3 (camera.transform.position.x, camera.transform.position.y, -5f);
			camera.transform.localEulerAngles = new Vector3 (0, 0, -90);
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 90);
			canvasRot.GetComponent<Transform>().localScale = size*1.79f;
		}
		
		// ignoreTimeScale is false, so the fade follows scaled time.
		fadeInOut.GetComponent<Image>().CrossFadeAlpha (0, 3.0f, false);
		
		Next.onClick.AddListener (() => {TaskOnClick();});
		
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (counter > 120 && Input.GetButtonDown("shot")) {
			Application.LoadLevel ("ending1");
		}	
	}
	
	void FixedUpdate () {
		counter++;	
		
		// The index advances every 5 steps and wraps after 3, so a full four-sprite cycle takes 20
		// steps: counter 5, 10 and 15 give indices 1, 2 and 3, and counter 20 wraps to 0.
		if (counter%5==0) {
			hamsterSpriteIndex++;
		}	
		
		if (hamsterSpriteIndex > 3) {
			hamsterSpriteIndex = 0;
		}
		
		if (hamsterSpriteIndex == 0) {
			ship.GetComponent<SpriteRenderer>().sprite = Sprite1;
		}
		else if (hamsterSpriteIndex == 1) {
			ship.GetComponent<SpriteRenderer>().sprite = Sprite2;
		}
		else if (hamsterSpriteIndex == 2) {
			ship.GetComponent<SpriteRenderer>().sprite = Sprite3;
		}
		else if (hamsterSpriteIndex == 3) {
			ship.GetComponent<SpriteRenderer>().sprite = Sprite4;
		}
		
		if (counter%2<1) {
			// Lerp clamps 1.5 to 1, so each offset is just a random value within ±0.05. On every
			// even step the offsets add to the current position, so the camera wanders rather than
			// returning to its start.
			camera.transform.position = new Vector3 (camera.transform.position.x + Mathf.Lerp (0, Random.Range (-shakeRange, shakeRange), 1.5f), camera.transform.position.y + Mathf.Lerp (0, Random.Range (-shakeRange, shakeRange), 1.5f), camera.transform.position.z);
		}
		
		
		// The 3-second fade starts 200 steps before the scene change.
		if (counter == 400) {
			fadeInOut.GetComponent<Image>().CrossFadeAlpha (1, 3.0f, false);
		}
		
		if (counter == 600) {
			Application.LoadLevel("ending1");
		}

	}
	
	void TaskOnClick() {
	}
}
