/*
 * Runs the title screen. Awake loads saved scores and settings from PlayerPrefs into static fields
 * that other scenes read, and builds two shuffled playlists of track numbers. Start applies panel
 * transparency and the tateMode orientation, resets the per-run statics and starts the looping
 * title music. Update only latches the shot button. FixedUpdate consumes that press, animates the
 * hamster and the blinking prompt, and after a press fades out, swaps the music for the start
 * sound and loads the intro scene.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class start_controller : MonoBehaviour {
	AudioSource audio;
	public Button startButton;
	public Text pressStart;
	public Text topScoreText;
	public Text MainTitle;
	public AudioClip startSound;
	public AudioClip startMusic01;

	public GameObject hamster;

	public Sprite hamster1;
	public Sprite hamster2;
	public Sprite hamster3;
	public Sprite hamster4;

	private int hamsterSpriteIndex;
	
	public static int stage;
	public static int world;
	public static int unlock1;

	public static int newRecord;

	public int randomTrackUnlock;

	public static float fxLevel;
	public static float musicLevel;


	public static int boostBarCounter;

	/// <summary>
	/// These statics outlive the scene; Start overwrites continues, hearts and bombs, so these
	/// initial values hold only until the title screen starts.
	/// </summary>
	public static int continues = 8;

	public static int hearts = 6;
	public static int bombs = 6;
	public static int score;

	

	public static float panelAlpha = 0.5f;
	public static float moveRatio = 1f;

	public static int rank = 1;
	public static int powerUp = 1;

	public static int topScoreEasy;
	public static int topScoreNormal;
	public static int topScoreHard;
	public static int topScoreHell;
	public static int dificulty;

	public static int timesPlayed;

	public static int tateMode;
	public GameObject canvasRot = null;
	Vector3 size;


	private int counter;

	private int startCounter;
	private bool startCounterSwitch;
	public Image panelL;
	public Image panelR;

	public static  int[] musicPlayList;	
	public static  int[] musicPlayListUnlock;	

	public Image fadeInOut;

	private bool firstPlay;
	
	void Awake() 
	{ 

		// In the editor this check is skipped and firstPlay stays false, so stored values are read
		// as they are; on a device the FirstPlay key is cleared and saved at once, so the defaults
		// below are written only on the first launch.
		if ( !Application.isEditor ) {	
			if ( PlayerPrefs.GetInt("FirstPlay",1)==1 ){
		    	firstPlay = true;
		    	PlayerPrefs.SetInt("FirstPlay", 0);
				PlayerPrefs.Save();
			}  else{
		    	firstPlay = false;
		    }
		}
		// Defaults are written before the reads below so a first launch gets panelAlpha 0.5 and
		// moveRatio 1.3 rather than GetFloat's fallback of 0.
		if ( firstPlay ){
			PlayerPrefs.SetInt("topScoreEasy", 0);		
			PlayerPrefs.SetInt("topScoreNormal", 0);		
			PlayerPrefs.SetInt("topScoreHard", 0);		
			PlayerPrefs.SetInt("topScoreHell", 0);		
			PlayerPrefs.SetInt("unlock1", 0);		
			PlayerPrefs.SetInt("timesPlayed", 0);		
			PlayerPrefs.SetFloat("fxLevel", 0);		
			PlayerPrefs.SetFloat("musicLevel", 0);		
			PlayerPrefs.SetFloat("panelAlpha", 0.5f);		
			PlayerPrefs.SetFloat("moveRatio", 1.3f);		
			PlayerPrefs.SetInt("tateMode",0);
		}
		// Other scripts read these statics directly; the tutorial takes panelAlpha and tateMode
		// from here.
		topScoreEasy = PlayerPrefs.GetInt("topScoreEasy");
		topScoreNormal = PlayerPrefs.GetInt("topScoreNormal");
		topScoreHard = PlayerPrefs.GetInt("topScoreHard");
		topScoreHell = PlayerPrefs.GetInt("topScoreHell");
		unlock1 = PlayerPrefs.GetInt("unlock1");

			timesPlayed = PlayerPrefs.GetInt("timesPlayed");
			fxLevel = PlayerPrefs.GetFloat("fxLevel");			
			musicLevel = PlayerPrefs.GetFloat("musicLevel");		
			panelAlpha = PlayerPrefs.GetFloat("panelAlpha");		
			moveRatio = PlayerPrefs.GetFloat("moveRatio");		
			tateMode = PlayerPrefs.GetInt("tateMode");
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		 // totalTracks is a field initializer that runs before Awake, so it is already 86 here:
		 // musicPlayList holds 1..86 and musicPlayListUnlock holds 1..88, and each is shuffled on
		 // its own.
		 musicPlayList = new int[totalTracks];
		for (int i = 0; i < totalTracks; i++)
		{
			    musicPlayList[i] = i+1;			             
		}
		  Shuffle(musicPlayList);
		  musicPlayListUnlock = new int[totalTracks+2];
		for (int i = 0; i < totalTracks+2; i++)
		{
			    musicPlayListUnlock[i] = i+1;			             
		}
		  Shuffle(musicPlayListUnlock);	  
		 	 
	} 

private System.Random _random = new System.Random();

/// <summary>
/// Fisher–Yates shuffle in place, walking from the last index down and swapping each slot with a
/// random slot at or below it; arrays of length 0 or 1 are left unchanged.
/// </summary>
private void Shuffle(int[] array)
{
    int n = array.Length;
    for (int i = (n-1); i > 0; i--)
    {
        // Next's upper bound is exclusive, so j falls in 0..i and an element can stay where it is.
        int j = _random.Next(0, i + 1);
        int tmp = array[j];
        array[j] = array[i];
        array[i] = tmp;
    }
}	
void Start () 
{

	// Panels are found by path, which replaces whatever was assigned to panelL and panelR in the
	// inspector.
	panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();	
	panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();	

	panelL.color = new Color(panelL.color.r,panelL.color.g,panelL.color.b, panelAlpha);
	panelR.color = new Color(panelR.color.r,panelR.color.g,panelR.color.b, panelAlpha);


	// Time.timeScale persists across scene loads, so it is reset to 1 here.
	Time.timeScale = 1;

	// Fades the cover image to transparent over one second; a start press fades it back to opaque.
	fadeInOut.CrossFadeAlpha(0.0f, 1f, false);	 	


 	rank = 1;		
 	powerUp = 1;	

	// continues becomes 10 for the new run, replacing the field's initial 8.
	continues = 10;

    boostBarCounter = 0;

	size = new Vector3 (1,1,1);
	canvasRot= GameObject.Find("Canvas/Canvas");	
	// Mode 0 keeps the inner canvas upright and matches the scaler to height; modes 1 and 2 match
	// width, rotate the canvas by -90 or 90 degrees and scale it by 1.75; any other value leaves
	// the canvas as the scene set it.
	if ( tateMode==0 ){
	GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 1;	
	canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3 (0, 0, 0);	
	canvasRot.GetComponent<Transform>().localScale = size ;	

	}
	else if ( tateMode==1 ){
	GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 0;
	canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3 (0, 0, -90);		
	canvasRot.GetComponent<Transform>().localScale = size * 1.75f ;	
	}
	else if ( tateMode==2 ){
	GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = 0;
	canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3 (0, 0, 90);		
	canvasRot.GetComponent<Transform>().localScale = size * 1.75f ;	
	}
	
	 audio = GetComponent<AudioSource>(); 
	audio.loop = true;
	 audio.Play();	
	 	
	// Removes the intro's music object if one is still present, so only the title music plays.
	Destroy(GameObject.Find("introMusicController")); 

	// Only the normal and hard scores are shown, with hard labelled "boss".
	topScoreText.text = "top score\nnormal "+topScoreNormal+" pts\nboss "+topScoreHard+" pts";		

	// hearts and bombs start each run at 4, replacing the declared 6.
	hearts = 4;
	bombs = 4;
	newRecord = 0;


}

float intermitentSpeed = 60f;
int totalTracks = 86;
bool shotDown;
/// <summary>
/// The button press is read in Update, since GetButtonDown holds only for the rendered frame, and
/// is stored in shotDown until the next FixedUpdate uses it.
/// </summary>
void Update () 
{
	if (Input.GetButtonDown("shot")) shotDown = true;
}
void FixedUpdate () 
{
		// Before a press, counter rises by 1, so the hamster advances every 10 steps; after a
		// press it rises by 4, so a multiple of 10 comes every fifth step if counter was even and
		// never if it was odd.
		if(counter%10==0){ 
			hamsterSpriteIndex+=1; 
		}

		if (hamsterSpriteIndex>3){ 
			hamsterSpriteIndex = 0;
		}
		if (hamsterSpriteIndex==0){ 
				hamster.GetComponent<Image>().sprite = hamster1;
			}
			else if(hamsterSpriteIndex==1){ 
				hamster.GetComponent<Image>().sprite = hamster2;

			}
			else if(hamsterSpriteIndex==2){ 
				hamster.GetComponent<Image>().sprite = hamster3;

			}
			else if(hamsterSpriteIndex==3){ 
				hamster.GetComponent<Image>().sprite = hamster4;
			}
	

	// The prompt shows while counter%60 is below 30, so it is on for 30 steps and off for 30;
	// after a press counter moves 4 per step and each half lasts 7.5 steps.
	if ( counter%intermitentSpeed<intermitentSpeed/2) {  
		pressStart.text = "> PRESS Z key <";
	} else {
		pressStart.text = "" ;
	}

	// Every press restarts the two-second fade to opaque; startCounter keeps counting and is not
	// reset.
	if ( shotDown)
	{
		startCounterSwitch = true;
		fadeInOut.CrossFadeAlpha(1f, 2f, false);	 	
	}
	// Cleared on every step, so one press is acted on only once.
	shotDown = false;

	if (startCounterSwitch == true){
		counter += 4;
		startCounter++;

		// On the second step after the press, the looping title music stops and the start sound
		// plays once at half volume.
		if (startCounter == 2){
			
			Destroy(GameObject.Find("introMusicController"));

			audio.Stop(); 
			audio.loop = false;

			audio.PlayOneShot(startSound, 0.5f);				 		

		}
		// The intro loads 181 steps after the press, with the score zeroed for the new run.
		if (startCounter>180){
			score = 0;
			Application.LoadLevel("intro");
		}

	} else{
		counter++;

								
	}

}



}
