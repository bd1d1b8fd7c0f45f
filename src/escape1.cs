/*
 * Plays the first escape cutscene as a timeline driven by counter, which rises by one each physics
 * step. Start lays out the camera and canvas for the chosen tateMode and fades in. Two character
 * panels then open and trade lines, each with a flapping mouth and voice blips. After the third
 * line counter restarts for an exit phase that fades out, launches the ship and loads escape2,
 * which the shot button can also jump to.
 */
using UnityEngine;
using UnityEngine.UI;


public class escape1 : MonoBehaviour {

	public Image fadeInOut;
	public Text character1;
	public Text character2;
	
	public Button Next;

	public GameObject ship;
	
	private AudioSource audio;
	public AudioClip start;
	public AudioClip char1;
	public AudioClip char2;
	
	public GameObject character1GO;
	public GameObject character2GO;
	
	public Sprite character1Sprite1;
	public Sprite character1Sprite2;
	public Sprite character1Sprite3;
	
	public Sprite character2Sprite1;
	public Sprite character2Sprite2;
	public Sprite character2Sprite3;
	
	private bool openScreen1 = true;
	private bool openScreen2 = true;
	
	private bool talk;
	
	private float sizeY1;
	private float sizeY2;
	
	private int sentence;

	public int counter;
	
	private bool text = true;
	
	public GameObject canvasRot;
	private GameObject camera;
	
	Vector3 size;
	
	public Image panelL;
	public Image panelR;
	
	// Use this for initialization
	void Start () {
		
		if (start_controller.tateMode > 0) {
		}
			// Panel alpha comes from start_controller.panelAlpha whichever tateMode is set.
			panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
			panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();
			panelL.color = new Color(panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
			panelR.color = new Color(panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);
		
		canvasRot = GameObject.Find("Canvas/Canvas");
		
		camera = GameObject.Find ("Main Camera");
		
		size = new Vector3 (1f, 1f, 1f);
		// This scale is set first, so if tateMode is not 0, 1 or 2, none of the branches below
		// runs and the 1.79 scale stays.
		canvasRot.GetComponent<Transform> ().localScale = size * 1.79f;
		
		if (start_controller.tateMode == 0) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 1f;
			camera.transform.position = new Vector3 (camera.transform.position.x, camera.transform.position.y, -7.2f);
			camera.transform.localEulerAngles = new Vector3 (0, 0, 0);
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 0);
			canvasRot.GetComponent<Transform> ().localScale = size;
			
		} else if (start_controller.tateMode == 1) {
			// Rotated modes match canvas width, pull the camera to z -3 and turn it by 90 degrees.
			// They turn the inner canvas the opposite way, so the UI stays upright in view.
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0f;
			camera.transform.position = new Vector3 (camera.transform.position.x, camera.transform.position.y, -3f);
			camera.transform.localEulerAngles = new Vector3 (0, 0, 90);
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, -90);
			canvasRot.GetComponent<Transform>().localScale = size*1.79f;
		} else if (start_controller.tateMode == 2) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler> ().matchWidthOrHeight = 0f;
			camera.transform.position = new Vector3 (camera.transform.position.x, camera.transform.position.y, -3f);
			camera.transform.localEulerAngles = new Vector3 (0, 0, -90);
			canvasRot.GetComponent<Transform> ().localEulerAngles = new Vector3 (0, 0, 90);
			canvasRot.GetComponent<Transform>().localScale = size*1.79f;
		}
		
		fadeInOut.GetComponent<Image>().CrossFadeAlpha (0, 4.0f, false);
		
		Next.onClick.AddListener (() => {TaskOnClick();});
		
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// counter restarts at 0 when the dialogue ends, so skipping is blocked again for the first
		// 120 steps of the exit phase.
		if (counter > 120 && Input.GetButtonDown("shot")) {
			Application.LoadLevel ("escape2");
		}
	}
	
	void FixedUpdate () {
		counter++;
		
		if (openScreen1) {
			// Each panel opens over 20 steps at 0.05 per step, and the second one starts 25 steps
			// after the first.
			if (counter > 50 && sizeY1 < 1) {
				sizeY1+= 0.05f;
			}
		}
		else {
			if (sizeY1 > 0 ) {
				sizeY1-= 0.05f;
			}
		}
		
		if (openScreen2) {
			if (counter > 75 && sizeY2 < 1) {
				sizeY2+= 0.05f;
			}
		}
		else {
			if (sizeY2 > 0 ) {
				sizeY2-= 0.05f;
			}
		}
		
		character1GO.GetComponent<Transform>().localScale = new Vector3 (1f, sizeY1, 1f);
		character2GO.GetComponent<Transform>().localScale = new Vector3 (1f, sizeY2, 1f);
		
		if (counter > 0) {
			// A sentence lasts 200 steps: character1 speaks for the first 125 and character2 for
			// the last 75. For example, counter 450 gives 50, which is character1's second line,
			// while counter 530 gives 130, which is character2's "gotta go!".
			if (counter%200==0){
				sentence++;
			}
			if (counter%200<125){
				talk = true;
			}
			else {
				talk = false;
			}
		}
		
		if (text) {
			if (talk) {
				character2.text = string.Empty;
				if (sentence==1) {
					character1.text = "mochito!! the planet\nis about to explode!";
				}
				else if (sentence==2) {
					character1.text = "get out of there\nnaaooowwwww!!!!";
				}
				else if (sentence==3) {
					// Reaching sentence 3 ends the dialogue, restarts the timeline and starts
					// closing character1's panel.
					counter = 0;
					text = false;
					openScreen1 = false;
				}
			}
			else {
				character1.text = string.Empty;
				
				if (sentence==1){
					character2.text = "glups!";
				}
				else if (sentence==2){
					character2.text = "gotta go!";
				}
				else if (sentence==3){
					counter = 0;
					text = false;
					openScreen1 = false;
				}
			}
		}
		else {
			character1.text = string.Empty;
			
			if (counter < 10) {
				audio.Stop();
			}
			
			
			// At step 100 of the exit phase the screen fades to opaque over 4 seconds and the
			// start clip plays at low pitch.
			if (counter == 100) {
				fadeInOut.GetComponent<Image>().CrossFadeAlpha (1, 4.0f, false);
				audio.clip = start;
				audio.pitch = 0.3f;
				audio.Play();
			}
			
			if (counter > 100) {
				character2.text = string.Empty;
				openScreen2 = false;
				
				GameObject.Find("ship/aigua").GetComponent<ParticleSystem>().enableEmission = false;								
				GameObject.Find("ship/playerDust").GetComponent<ParticleSystem>().enableEmission = false;								
				GameObject.Find("ship/turbo").GetComponent<ParticleSystem>().enableEmission = true;								
				
				// Each step closes 5% of a 4-unit gap, so the ship rises 0.2 units per step.
				ship.transform.position = new Vector3 (Mathf.Lerp (ship.transform.position.x, ship.transform.position.x, 0.03f), 
														Mathf.Lerp (ship.transform.position.y, ship.transform.position.y + 4, 0.05f), 
														ship.transform.position.z);
			}
			
			// The scene loads at step 300 whether or not the fade has finished.
			if (counter == 300) {
				Application.LoadLevel("escape2");
			}
		}

		if (text) {
			// Mouths start moving at counter 200, when sentence 1 begins.
			if (counter > 200) {
				if (talk) {				
					character2GO.GetComponent<Image>().sprite = character2Sprite1;
					// Random.Range with ints excludes 5, so a roll of 3 or 4 (a 40% chance) shows
					// the closed sprite. Otherwise, on multiples of 6, the speaker's mouth opens
					// and a blip plays at a randomised pitch.
					if (Random.Range(0,5) > 2) {
						character1GO.GetComponent<Image>().sprite = character1Sprite1;
					}
					else {
						if (counter%6==0) {
							if (counter%2 > 0) {
								character1GO.GetComponent<Image>().sprite = character1Sprite1;
							}
							else {
								character1GO.GetComponent<Image>().sprite = character1Sprite2;
								audio.pitch = Random.Range(0.7f, 0.8f);
								audio.PlayOneShot(char1, 1.0f);
							}
						}
					}
				}
				else if (!talk){
					character1GO.GetComponent<Image>().sprite = character1Sprite1;
					if (Random.Range(0,5) > 2) {
						character2GO.GetComponent<Image>().sprite = character2Sprite1;
					}
					else {
						if (counter%6==0) {
							if (counter%2 > 0) {
								character2GO.GetComponent<Image>().sprite = character2Sprite1;
							}
							else {				
								character2GO.GetComponent<Image>().sprite = character2Sprite2;	
								audio.pitch = Random.Range(1f, 1.1f);
								audio.PlayOneShot(char2, 1.0f);
							}
						}
					}
				}
			}
		}	
	}
	
	void TaskOnClick() {
	}
}
