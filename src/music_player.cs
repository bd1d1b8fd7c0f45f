/*
 * Runs a music-player screen. It orients the camera and canvas for the chosen screen rotation,
 * plays unlocked tracks in order, and lets buttons or keys step through tracks, pet a hamster
 * sprite, open external links or leave. Awake fills musicPlayListUnlock, and Start, Update and
 * ButtonClicked all read it through unlockPlayerIndex. The count of unlocked tracks grows with
 * start_controller.timesPlayed and bounds that index. Pressing back sets startCounterSwitch, which
 * stops auto-advance and later loads the intro scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


using Application = UnityEngine.Application;



public class music_player : MonoBehaviour {
	
	private System.Random _random = new System.Random();
	
	public int totalTracks = 88;
	
	AudioSource audio;
	
  public AudioClip buttons;
  public AudioClip goBack;
  public AudioClip mochi;
	
	public int randomTrackUnlock;
  public static int[] musicPlayListUnlock;
	
	int unlockPlayerIndex;
	
	int startCounter;
	bool startCounterSwitch;
	
	bool firstPlay;
	
	/// <summary>
	/// Frames since the last petting; it starts at 40 so the petting sprite and heart, shown below
	/// 30, stay hidden at first.
	/// </summary>
	int mochiCounter = 40;
	/// <summary>
	/// Frames since a right, left or up key was held; starting at 10 keeps the first frames from
	/// firing a button.
	/// </summary>
	int counterNext = 10;
	int counterPrev = 10;
	int counterMochi = 10;
	
	
	public Sprite hamster1;
	public Sprite hamster2;
	public Sprite hamster3;
	
	public GameObject hearts;
	
	public GameObject canvas;
	public GameObject fons;
	public GameObject hamster;
	
	
	public Button backButton;
	
	public Button prevButton;
	public Button nextButton;
	public Button spotyButton;
	public Button appleButton;
	public Button mochiButton;
	
	public Image heart;
	
  bool mochiPeting;
	
	int unlockedTracks;
	
	int counter;
	
	public Text currentTrack;
	public Text percentCompleteText;
	public float percentComplete;
	
	public GameObject canvasRot;
	
	GameObject camera;
	
	Vector3 size;
	
	public Image panelL;
	public Image panelR;
	
  void Awake () {
    // With 88 tracks, entry 0 holds 1 and entry 87 holds 88, and these numbers are the clip names.
    musicPlayListUnlock = new int[totalTracks];
    for (int a = 0; a < totalTracks; a++) {
      musicPlayListUnlock[a] = a + 1;
    }
  }
	void Start () {
		
		if(start_controller.tateMode > 0){
		}
    panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
    panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();
    panelL.color = new Color(panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
    panelR.color = new Color(panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);
		
		canvasRot = GameObject.Find("Canvas/Canvas");
		camera = GameObject.Find("Main Camera");
		
		
		size = new Vector3(1,1,1);
		
		
		if(start_controller.tateMode == 0){
		GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
		camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -7.2f);
		camera.transform.localEulerAngles = new Vector3(0,0,0);
		canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0,0,0);
		canvasRot.GetComponent<Transform>().localScale = size;
		}
		// Modes 1 and 2 turn the camera by +90 or -90 degrees, turn the canvas the opposite way
		// and scale it by 1.79, and mode 0 keeps everything upright.
		if(start_controller.tateMode == 1){
		GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
		camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3);
		camera.transform.localEulerAngles = new Vector3(0,0,90);
		canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0,0,-90);
		canvasRot.GetComponent<Transform>().localScale = size*1.79f;
		}
		if(start_controller.tateMode == 2){
		GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
		camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3);
		camera.transform.localEulerAngles = new Vector3(0,0,-90);
		canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0,0,90);
		canvasRot.GetComponent<Transform>().localScale = size*1.79f;
		}

		audio = GetComponent<AudioSource>();
		
		// unlockPlayerIndex starts at 0, so clip 1 plays first.
		randomTrackUnlock = musicPlayListUnlock[unlockPlayerIndex];
		
		AudioClip clip = Resources.Load<AudioClip>("" + randomTrackUnlock);
			
			audio.clip = clip;
			audio.Play();
			
    heart.enabled = false;
		
		// Removes the intro music object that musicController can keep alive across scenes.
		Destroy(GameObject.Find("introMusicController"));
		
		GameObject.Find("Canvas/fadeinout").GetComponent<Image>().CrossFadeAlpha(0, 2, false);
		
		audio = GetComponent<AudioSource>();
		
		// Each button passes a code to ButtonClicked: 0 next, 1 previous, 2 and 4 external links,
		// 3 petting.
		nextButton.onClick.AddListener(() => ButtonClicked(0));
		prevButton.onClick.AddListener(() => ButtonClicked(1));
		spotyButton.onClick.AddListener(() => ButtonClicked(2));
		mochiButton.onClick.AddListener(() => ButtonClicked(3));
		appleButton.onClick.AddListener(() => ButtonClicked(4));
		
		
		backButton.onClick.AddListener(TaskOnClick);
	}
	
	void Update () {
		// The shot button submits the back button as if it had been clicked.
		if(Input.GetButtonDown ("shot")) {
			backButton.Select();
			ExecuteEvents.Execute(backButton.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
		}
		
		
		// A held key sets its counter back to 0 after this increment, so the counter reaches 1,
		// and its button fires, on the first frame after release.
		counterNext = counterNext+1;
		counterPrev = counterPrev+1;
		counterMochi = counterMochi+1;
		
		if(Input.GetAxisRaw ("HorizontalKeys") > 0.2f){counterNext = 0;}
		if(Input.GetAxisRaw ("HorizontalKeys") < -0.2f){counterPrev = 0;}
		
		if(counterNext == 1){
			nextButton.Select();
			ExecuteEvents.Execute(nextButton.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
		}
		if(counterPrev == 1){
			prevButton.Select();
			ExecuteEvents.Execute(prevButton.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
		}
		
		if(Input.GetAxisRaw ("VerticalKeys") > 0.2f){counterMochi = 0;}
		if(counterMochi == 1){
			mochiButton.onClick.Invoke();
		}
		
		counter = counter+1;
		mochiCounter  = mochiCounter+1;
		
		// For 30 frames after petting, the petting sprite and heart show.
		if(mochiCounter<30){
			hamster.GetComponent<Image>().sprite = hamster3;
			heart.enabled = true;
		} else{
			heart.enabled = false;
      // counter rises by 2 a frame normally (here and in the else branch below), so the idle
      // sprites swap every 10 frames, and by 6 while leaving, so they swap about every 4 frames.
      if (counter%40<20) {
        hamster.GetComponent<Image>().sprite = hamster2;
      } else {
      hamster.GetComponent<Image>().sprite = hamster1;
		}
    }

		
		// Example: timesPlayed 10 unlocks 11 of 88 tracks, 12.5%, shown as 12%; one track is 1.1%,
		// which is shown as 0%.
		unlockedTracks = start_controller.timesPlayed+1;
		if(unlockedTracks>totalTracks){unlockedTracks = totalTracks;}
		
		percentComplete = ((float)unlockedTracks / (float)totalTracks)*100;
		if(percentComplete<2){percentComplete=0;}
		percentCompleteText.text = (int)percentComplete + "% unlocked";
		
		// Shows the position from 1, e.g. "track 3/11".
		currentTrack.text = "track " + (unlockPlayerIndex+1) + "/" + unlockedTracks;
		
		// When the clip ends, moves on to the next unlocked track and wraps to the first after the
		// last.
		if(!startCounterSwitch && !audio.isPlaying){
			
			unlockPlayerIndex +=  1;
			if(unlockPlayerIndex>=unlockedTracks){unlockPlayerIndex=0;}
			
			randomTrackUnlock = musicPlayListUnlock[unlockPlayerIndex];
			
			AudioClip clip = Resources.Load<AudioClip>("" + randomTrackUnlock);
			
			audio.clip = clip;
			audio.Play();
		}
		
		// On the first frame after back, the music stops and goBack plays once; on frame 121 the
		// intro scene loads.
		if(startCounterSwitch){
			counter = counter + 4;
			startCounter = startCounter+1;
			if(startCounter ==1){
				audio.Stop();
				audio.PlayOneShot(goBack, 1);
			}
			if(startCounter>120){
				
			Application.LoadLevel("intro");
			}
		} else {
		  counter = counter+1;
		}
	}
	
	
	void ButtonClicked(int buttonNo)
	{
			if(buttonNo==0){
				unlockPlayerIndex+=1;
				if(unlockPlayerIndex>=unlockedTracks){unlockPlayerIndex=0;}
				randomTrackUnlock = musicPlayListUnlock[unlockPlayerIndex];
				AudioClip clip = Resources.Load<AudioClip>("" + randomTrackUnlock);
					audio.clip = clip;
					audio.Play();
			}
			
			if(buttonNo==1){
				unlockPlayerIndex-=1;
				// Stepping back from 0 wraps to the last unlocked track, e.g. index 10 when 11 are
				// unlocked.
				if(unlockPlayerIndex<0){unlockPlayerIndex=unlockedTracks-1;}
				randomTrackUnlock = musicPlayListUnlock[unlockPlayerIndex];
				AudioClip clip = Resources.Load<AudioClip>("" + randomTrackUnlock);
					audio.clip = clip;
					audio.Play();
			}
			
			if(buttonNo==2){
				Application.OpenURL("https://open.spotify.com/artist/EXAMPLE_ARTIST_ID");
			}
			
			if(buttonNo==3){
				audio.PlayOneShot(mochi, 1.7f);
				mochiPeting = true;
				// Resetting to 0 starts the 30-frame petting display in Update.
				mochiCounter = 0;
			}
      
      if(buttonNo==4){
        Application.OpenURL("https://music.apple.com/es/artist/sample-artist/0000000000");
			}
		
	}
	
	
	void TaskOnClick()
	{
		startCounterSwitch = true;
		// Fades the overlay to opaque over 2 seconds, and Update then handles the exit.
		GameObject.Find("Canvas/fadeinout").GetComponent<Image>().CrossFadeAlpha(1,2,false);
	}
	
	/// <summary>
	/// Goes from the last entry down, swapping each with a random earlier position drawn from
	/// _random.
	/// </summary>
	void Shuffle(int[] array)
		{
			int p = array.Length;
			for (int n = p - 1; n > 0; n--)
			{
				int r = _random.Next(0, n);
				int t = array[r];
				array[r] = array[n];
				array[n] = t;
			}
		}
}
