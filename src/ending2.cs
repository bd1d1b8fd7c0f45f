/*
 * Runs the closing dialogue with the same orientation setup as the explosion scene and hides the
 * Next button at first. A counter stepped in FixedUpdate opens two portraits and makes character1
 * speak and character2 reply within each 300-step cycle. While the dialogue runs, it swaps mouth
 * sprites with voice sounds. After the sixth sentence, the counter restarts to fade out, lift the
 * ship and load "credits". Once the counter passes 300 the button can cut the dialogue short.
 */
using UnityEngine;
using UnityEngine.UI;

public class ending2 : MonoBehaviour {
	
	public Image fadeInOut;
	
	public Text character1;
	public Text character2;
	
	public Button next;
	
	public GameObject ship;
	
	AudioSource audio;
	public AudioClip start;
	public AudioClip char1;
	public AudioClip char2;
	public AudioClip skip;
	
	

	public GameObject character1GO;
	public GameObject character2GO;

	public Sprite character1Sprite1;
	public Sprite character1Sprite2;
	public Sprite character1Sprite3;
	
	public Sprite character2Sprite1;
	public Sprite character2Sprite2;
	public Sprite character2Sprite3;
	
	bool talk;
	
	float sizeY1;
	float sizeY2;
	bool openScreen1 =true;
	bool openScreen2 =true;
	int sentence;
	
	bool clickStop;
	
	public GameObject canvasRot;
	GameObject camera;
	Vector3 size;
	public Image panelL;
	public Image panelR;

	// Use this for initialization
	public int counter = 200;
	bool text = true;
	
	void Start () {
	
		if (start_controller.tateMode > 0) {
		}
		
		panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
		panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();
		panelL.color = new Color(panelL.color.r, panelL.color.g,panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color(panelR.color.r, panelR.color.g,panelR.color.b, start_controller.panelAlpha);
		
		canvasRot = GameObject.Find("Canvas/Canvas"); 
		
		
		this.camera = GameObject.Find("Main Camera");
		size = new Vector3(1,1,1);
		
		if(start_controller.tateMode==0){
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
			this.camera.transform.position = new Vector3(this.camera.transform.position.x, this.camera.transform.position.y, -7.2f);
			this.camera.transform.localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localEulerAngles=new Vector3(0,0,0);
			canvasRot.GetComponent<Transform>().localScale = size;
			
		} else
		if(start_controller.tateMode==1){
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
			// In rotated modes the camera goes to z −3 here.
			this.camera.transform.position = new Vector3(this.camera.transform.position.x, this.camera.transform.position.y, -3);
			this.camera.transform.localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localEulerAngles=new Vector3(0,0,-90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		} else
		if(start_controller.tateMode==2){
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
			this.camera.transform.position = new Vector3(this.camera.transform.position.x, this.camera.transform.position.y, -3);
			this.camera.transform.localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localEulerAngles=new Vector3(0,0,90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}
		fadeInOut.GetComponent<Image>().CrossFadeAlpha(0.0f,4f, false);

		// The button stays hidden and inactive until the counter passes 300; from then on it is
		// switched on again every step.
		next.onClick.AddListener(TaskOnClick);
		next.interactable = false;
		next.GetComponent<Image>().enabled = false;
		next.GetComponentInChildren<Text>().enabled = false;

		audio = GetComponent<AudioSource>();
	}
	
	bool shotDown;
	void Update () {
	if (Input.GetButtonDown("shot")) shotDown = true;


	// Any mouse click puts UI selection back on Next.
	if (Input.GetMouseButtonDown(0)|| Input.GetMouseButtonDown(1)|| Input.GetMouseButtonDown(2)) {
		next.Select();
		}

	}

void FixedUpdate () {
	
		// The counter starts at 200, so on the first step (201) both portraits begin opening and
		// the talk phases run at once.
		counter++;
		
		//scale size ja-ja-ja
		if (openScreen1) {
			if(counter>150) {
				if (sizeY1 < 1) {
					sizeY1 += 0.05f; 
				}
			}
		} else {
		if (sizeY1 > 0) {
			sizeY1 -= 0.05f; 
		}
		}

		if (openScreen2) {
			if(counter>200) {
				if (sizeY2 < 1) {
					sizeY2 += 0.05f; 
				}
			}
		} else {
		if (sizeY2 > 0) {
			sizeY2 -= 0.05f; 
		}
		}
		// Each portrait's height grows by 0.05 per step and reaches 1 after about 20 steps; float
		// steps may leave it a hair off 1 or 0.
		character1GO.GetComponent<Transform>().localScale = new Vector3(1,sizeY1,1);
		character2GO.GetComponent<Transform>().localScale = new Vector3(1,sizeY2,1);

		
		//Talk syncronisation
		if (counter > 200) {
			// Sentence 1 starts at counter 300. In each 300-step cycle, character1 speaks on steps
			// 0–224 and character2 replies on steps 225–299, so sentence 6 arrives at 1800.
			if (counter % 300 == 0) {
				sentence += 1;
			}
			if (counter % 300 < 225) {
				talk = true;
			}
			else {
				talk = false;
			}
		}
		
		if (text) {
			if (talk) {
				character2.text = string.Empty;
				if (sentence == 1) {
				character1.text = "pheww!!! that\nwas really close!";
				}
				if (sentence == 2) {
				character1.text = "congratulations!!!\nyou completed your mission!";
				}
				if (sentence == 3) {
				character1.text = "the threat has been\neliminated and the\ngalaxy is back to peace";
				}
				if (sentence == 4) {
				character1.text = "you are a true hero,\nthe whole galaxy is\nin debt with you";
				}
				if (sentence == 5) {
				character1.text = "good work buddy,\ntime to go home!";
				}
				if (sentence == 6) {
				// Sentence 6 restarts the counter at 0 and leaves text mode, which sends later
				// steps into the exit branch.
				counter = 0;
				text = false;
				openScreen1 = false;
				}

			} else {
			character1.text = string.Empty;
				if (sentence == 1) {
					character2.text = "yes";
				}
				if (sentence == 2) {
					character2.text = "thanks sir";
				}
				if (sentence == 3) {
					character2.text = "yeah";
				}
				if (sentence == 4) {
					character2.text = "it's my job";
				}
				if (sentence == 5) {
					character2.text = "see ya!";
				}
				if (sentence == 6) {
				counter = 0;
				text = false;
				openScreen1 = false;
				}
			}
		} else {
		// Exit phase: at step 50 the button is hidden. At step 100 a 4-second fade starts and the
		// start clip plays at pitch 0.3. At step 300 "credits" loads.
		character1.text = string.Empty;

		if (counter == 50) {
			next.interactable = false;
			next.GetComponent<Image>().enabled = false;
			next.GetComponentInChildren<Text>().enabled = false;
		}

		if(counter == 100){
			fadeInOut.GetComponent<Image>().CrossFadeAlpha(1f,4f, false);	

			audio.clip = start;
			audio.pitch = 0.3f;
			audio.Play();

		}
		
		if (counter > 100) {
			character2.text = string.Empty;
		openScreen2 = false;
		// Lerp from x to x leaves x unchanged, while y moves 0.05 × 2 = 0.1 units up per step.
		ship.transform.position 
		= new Vector3(Mathf.Lerp(ship.transform.position.x, 
		ship.transform.position.x, 0.03f), Mathf.Lerp(ship.transform.position.y, 
		ship.transform.position.y+2, 0.05f), ship.transform.position.z);
		}
		if(counter == 300) {
			Application.LoadLevel("credits");
		}


	}
		

	// Mouths move only in text mode after counter 300, which is from the first sentence on.
	if (text) {
		if(counter >300){
			if (talk) {
				character2GO.GetComponent<Image>().sprite = character2Sprite1;
				//randomize tramsision to the player
				if (Random.Range(0, 5) > 2) {
					// Random.Range(0, 5) gives 0..4, so two steps in five show the closed sprite.
					// Otherwise, on a multiple of 6 (always even), the open sprite shows and the
					// voice plays at pitch 0.7–0.8.
					character1GO.GetComponent<Image>().sprite = character1Sprite1;
				} else {
					if (counter % 6 == 0) {
						if (counter % 2 > 0) {
							character1GO.GetComponent<Image>().sprite = character1Sprite1;
						} else {
							character1GO.GetComponent<Image>().sprite = character1Sprite2;
					
							audio.pitch = Random.Range(0.7f, 0.8f);
							audio.PlayOneShot(char1, 1f);
					
						}
					}
				}
				//ruido de voz
			}
			else if (!talk) {
				// The replying side mirrors this, with character2's voice at pitch 1–1.1.
				character1GO.GetComponent<Image>().sprite = character1Sprite1;
				if (Random.Range(0, 5) > 2) {
					character2GO.GetComponent<Image>().sprite = character2Sprite1;
				} else {
					if (counter % 6 == 0) {
						if (counter % 2 > 0) {
							character2GO.GetComponent<Image>().sprite = character2Sprite1;
						} else {
							character2GO.GetComponent<Image>().sprite = character2Sprite2;
							
							audio.pitch = Random.Range(1f, 1.1f);
							audio.PlayOneShot(char2, 1f);
				
						}
					}
				}
			}
		}
	}
		
		//exit outside screen
		if (counter < 300 && counter >120) {
			// Skipping with "shot" works only while 120 < counter < 300. In text mode that is
			// steps 201–299, before the first sentence; in the exit phase it is steps 121–299.
			if( shotDown){
				Application.LoadLevel("credits");
			}
		}
		shotDown = false;
		
		
		//Buton area
		if (counter > 300) {
				// In the exit phase the counter never passes 300, so the button stays hidden after
				// step 50.
				next.interactable = true;
			next.GetComponent<Image>().enabled = true;
			next.GetComponentInChildren<Text>().enabled = true;
		}
		
		}
		
		
		/// <summary>
		/// Only the first click acts, since clickStop blocks later ones. It plays the skip clip and
		/// jumps to the exit phase at counter 0. It also closes portrait 1 and shows a reply with
		/// sprite 3, which the exit phase clears after step 100.
		/// </summary>
		void TaskOnClick() {
			if (!clickStop) {
			audio.clip = skip;
			audio.Play();
			text = false;
			counter = 0;
			openScreen1 = false;
			//changes characters expressions
			character2GO.GetComponent<Image>().sprite = character2Sprite3;
			character2.text = "leave\nme alone!";
			}
			clickStop = true;
		}
	
		
	}
