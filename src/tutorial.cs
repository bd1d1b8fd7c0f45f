/*
 * Plays the pre-game briefing scene. Start applies the panel transparency and orientation stored
 * in start_controller's statics, fades in and wires the Next button. FixedUpdate runs on one
 * counter: two portraits open, lines alternate between commander and pilot on a 300-step cycle,
 * and after the last line or a Next click the counter restarts for an outro that fades out, lifts
 * the ship and loads intro2. Update only latches the shot button and keeps Next selected on mouse
 * clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class tutorial : MonoBehaviour {

	AudioSource audio;
	public Image fadeInOut;
	public Text character1;
	public Text character2;
	public Button next;
	public GameObject ship;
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
	

	/// <summary>
	/// Starting at 200 puts both portrait-open thresholds (150 and 200) behind the counter, so both
	/// portraits begin opening on the first step, and the first line comes 100 steps later at
	/// counter 300.
	/// </summary>
	public int counter = 200;
	/// <summary>
	/// True while the dialogue runs; the last line or a Next click sets it false, which switches
	/// FixedUpdate to the outro branch.
	/// </summary>
	bool text = true;
	/// <summary>
	/// True during the commander's part of each 300-step cycle and false during the pilot's reply.
	/// </summary>
	bool talk = false;
	float sizeY1 = 0;
	float sizeY2 = 0;
	int sentence = 0;
	bool openScreen1 = true;
	bool openScreen2 = true;
	/// <summary>
	/// Set by the first Next click so that later clicks do nothing.
	/// </summary>
	bool clickStop = false;

	public Image panelL;
	public Image panelR;

	// Use this for initialization
	public GameObject canvasRot = null;
	GameObject camera;
	Vector3 size;
	 

	void Start () 
	{
		


		canvasRot= GameObject.Find("Canvas/Canvas");	
		camera= GameObject.Find("Main Camera");	
		 size = new Vector3 (1,1,1);
		panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();	
		panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();	

		// start_controller's Awake loads these statics from PlayerPrefs, so this scene uses the
		// title screen's saved settings.
		panelL.color = new Color(panelL.color.r,panelL.color.g,panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color(panelR.color.r,panelR.color.g,panelR.color.b, start_controller.panelAlpha);


		// Modes 1 and 2 turn the camera opposite to the canvas, pull it to z -3 and scale the
		// canvas by 1.79; any other mode leaves the camera and canvas untouched.
		if ( start_controller.tateMode==0 ){
		GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 1;	
		camera.transform.position= new Vector3(camera.transform.position.x,camera.transform.position.y,-7.2f);
		camera.transform.localEulerAngles =  new Vector3 (0, 0, 0);
		canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3 (0, 0, 0);	
		canvasRot.GetComponent<Transform>().localScale = size ;	

		}
		else if ( start_controller.tateMode==1 ){
		GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 0;
		camera.transform.position= new Vector3(camera.transform.position.x,camera.transform.position.y,-3);
		camera.transform.localEulerAngles =  new Vector3 (0, 0, 90);
		canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3 (0, 0, -90);		
		canvasRot.GetComponent<Transform>().localScale = size * 1.79f ;	
		}
		else if ( start_controller.tateMode==2 ){
		GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 0;
		camera.transform.position= new Vector3(camera.transform.position.x,camera.transform.position.y,-3);
		camera.transform.localEulerAngles =  new Vector3 (0, 0, -90);
		canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3 (0, 0, 90);		
		canvasRot.GetComponent<Transform>().localScale = size * 1.79f ;	
		}
		
		fadeInOut.GetComponent<Image>().CrossFadeAlpha(0f, 4f, false);	 	
		

		next.onClick.AddListener(TaskOnClick); //Attach our OnClicked method to a button's click event.		
		// Next stays hidden and unclickable until FixedUpdate reaches counter 300.
		next.interactable = false;
	 	next.GetComponent<Image>().enabled = false;
	 	next.GetComponentInChildren<Text>().enabled = false;
	 	audio = GetComponent<AudioSource>();
	}

	bool shotDown;
	void Update () 
	{
		if (Input.GetButtonDown("shot")) shotDown = true;
	

		// Any mouse click selects Next again, so the button keeps the UI selection.
		if (Input.GetMouseButtonDown (0)||Input.GetMouseButtonDown (1)||Input.GetMouseButtonDown (2))
	    {
	       next.Select();

	    }

	}




	void FixedUpdate () 
	{
		counter++;


		// Each portrait's Y scale moves by 0.05 per step, taking 20 steps to open from 0 to 1 and
		// 20 to close.
		if ( openScreen1 ){
			if ( counter>150 && sizeY1<1 ){
				sizeY1+= 0.05f;
			} 
		} else{
			if ( sizeY1>0 ){
				sizeY1 -= 0.05f;
			} 
		}

		if ( openScreen2 ){
			if ( counter>200 && sizeY2<1 ){
				sizeY2+= 0.05f;
			} 
		} else{
			if ( sizeY2>0 ){
				sizeY2 -= 0.05f;
			} 
		}

		character1GO.GetComponent<Transform>().localScale = new Vector3( 1, sizeY1, 1 );	
			character2GO.GetComponent<Transform>().localScale = new Vector3( 1, sizeY2, 1 );	

			
				


		if ( counter>200 ){
			if (counter%300 == 0 ){
				sentence += 1;
			}
			if (counter%300 < 300-75 ){
				talk = true;
			} else{
				talk = false;
			}
		}

			if (text == true){

				if ( talk == true ){
					character2.text = "";

					if ( sentence==1 ){	character1.text = "commander here,\nbriefing is as follow"; } 
					else if ( sentence==2 ){	character1.text = "An army of machines\nis threatening the galaxy"; } 
					else if ( sentence==3 ){	character1.text = "The source \nhas been detected\non a remote planet"; } 
					else if ( sentence==4 ){	character1.text = "Your mission is\nto eliminate the threat\nand restore the peace"; } 
					else if ( sentence==5 ){	character1.text = "You are our last hope,\nwe count on you..."; } 
					else if ( sentence==6 ){	character1.text = "Let me give you some\nadvice on how to control\nyour egg shaped spaceship"; } 
					else if ( sentence==7 ){	character1.text = "Press the fire button\nto shot and the arrow\nkeys to move around"; } 
					else if ( sentence==8 ){	character1.text = "also avoid being hit by\nbullets on your head area"; } 
					else if ( sentence==9 ){	character1.text = "because that's where\nthe collision box is"; } 
					else if ( sentence==10 ){	character1.text = "press the bomb button \nif you are in trouble"; } 
					else if ( sentence==11 ){	character1.text = "You are approaching\nyour destination"; } 
					else if ( sentence==12 ){	character1.text = "That's all, good luck!"; }
					else if ( sentence==13 ){	 counter = 0; text = false; openScreen1 = false;  }

				} else {
					character1.text = "";

					if ( sentence==1 ){	character2.text = "all ears"; } 
					else if ( sentence==2 ){	character2.text = "Ye..."; } 
					else if ( sentence==3 ){	character2.text = "Aha..."; } 
					else if ( sentence==4 ){	character2.text = "roger that!"; } 
					else if ( sentence==5 ){	character2.text = "I will do\nmy best sir"; } 
					else if ( sentence==6 ){	character2.text = "yeah sure"; } 
					else if ( sentence==7 ){	character2.text = "easy peasy"; } 
					else if ( sentence==8 ){	character2.text = "why?"; } 
					else if ( sentence==9 ){	character2.text = "oh, I see..."; } 
					else if ( sentence==10 ){	character2.text = "I will"; } 
					else if ( sentence==11 ){	character2.text = "true"; } 
					else if ( sentence==12 ){	character2.text = "thank you sir"; }
					else if ( sentence==13 ){	counter = 0; text = false; openScreen1 = false;  }

				}
				} else {
					    // Outro branch: the counter restarts from 0 here.
					    character1.text = "";
					    


					// Hides Next again, since it was shown at counter 300 during the dialogue.
					if ( counter==50 ){
							next.interactable = false;
						 	next.GetComponent<Image>().enabled = false;
						 	next.GetComponentInChildren<Text>().enabled =false;
						 	
					}


					// The fade to black and the slowed start clip begin 100 steps into the outro,
					// 200 steps before the scene changes.
					if ( counter==100 ){
						fadeInOut.GetComponent<Image>().CrossFadeAlpha(1f, 4f, false);	 	
						audio.clip = start;
						audio.pitch = 0.3f;
					 	 audio.Play();	
					}


					// The pilot's text clears and that portrait closes. Lerp(y, y+2, 0.05) adds
					// 0.1 each step, so the ship rises steadily; x is lerped toward itself and
					// stays put.
					if ( counter>100 ){
						 character2.text = "";
						 openScreen2 = false;

						ship.transform.position = new Vector3(
							Mathf.Lerp(ship.transform.position.x, ship.transform.position.x,.03f), 
							Mathf.Lerp(ship.transform.position.y, ship.transform.position.y+2,.05f),
							ship.transform.position.z
	 					);
					}
					if ( counter==300 ){
						Application.LoadLevel("intro2");	
					}
				}	

		if (text == true){

				// Mouth animation runs only after counter 300, which the dialogue reaches once its
				// first line starts.
				if ( counter>300 ){
					if ( talk == true ){
						character2GO.GetComponent<Image>().sprite = character2Sprite1;
						// Random.Range(0,5) returns 0..4, so on about 40% of steps the mouth stays
						// closed; on the other steps, each multiple of 6 shows the open sprite and
						// plays char1 at a random pitch of 0.7–0.8.
						if ( UnityEngine.Random.Range(0, 5)>2){
							character1GO.GetComponent<Image>().sprite = character1Sprite1;
						
						}else{
							if ( counter%6==0 ){
								if ( counter%2>0 ){
									character1GO.GetComponent<Image>().sprite = character1Sprite1;
								
								}else{	
									character1GO.GetComponent<Image>().sprite = character1Sprite2;
								 	audio.pitch = UnityEngine.Random.Range(0.7f,0.8f);
									audio.PlayOneShot(char1, 1f); 	 		
								}
							
							}						
						}

					} else if ( talk == false ){
						// The pilot's reply uses the same pattern with its own sprites and char2
						// at a pitch of 1.0–1.1.
						character1GO.GetComponent<Image>().sprite = character1Sprite1;

						if ( UnityEngine.Random.Range(0, 5)>2){
							character2GO.GetComponent<Image>().sprite = character2Sprite1;
						
						}else{
							
							if ( counter%6==0 ){
								if ( counter%2>0 ){
									character2GO.GetComponent<Image>().sprite = character2Sprite1;
								
								}else{	
									character2GO.GetComponent<Image>().sprite = character2Sprite2;
									audio.pitch = UnityEngine.Random.Range(1.0f,1.1f);
									audio.PlayOneShot(char2, 1f);					
								}					
							}	
						}

					}	
				}			
		}

		// The shot button skips to intro2 only while counter is between 101 and 299, which covers
		// counter 201–299 before the first line and outro steps 101–299.
		if ( counter <300 && counter>100 && shotDown ){					
				Application.LoadLevel("intro2");				
		}
		shotDown = false;

		if ( counter == 300 ){
							next.interactable = true;
						 	next.GetComponent<Image>().enabled = true;
						 	next.GetComponentInChildren<Text>().enabled =true;
		}
		
	}


	 /// <summary>
	 /// Only the first click has an effect: it plays the skip clip, ends the dialogue and starts
	 /// the outro from counter 0. It also closes the commander portrait and shows the pilot's third
	 /// sprite with "don't care!", which stays until counter 101 clears it.
	 /// </summary>
	 void TaskOnClick()
    {
    	if (!clickStop ){
			    audio.clip = skip;
				audio.Play(); 	
    		 text = false;
    		 counter = 0;
			 openScreen1 = false;
			character2GO.GetComponent<Image>().sprite = character2Sprite3;
			character2.text = "don't care!";		
    	}
    clickStop = true;
    }
}
