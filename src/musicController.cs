/*
 * Plays the stage's background track and switches to boss and boss-defeat cues as the fight goes
 * on. Start loads a clip by number from the stage playlist. Update pauses the audio while the
 * pause menu is open or the player is dead. FixedUpdate counts physics steps since the camera
 * entered boss mode and times the cues from that count.
 */
using UnityEngine;

public class musicController : MonoBehaviour {
	
	GameObject player1;
	GameObject boss;
	GameObject camera;
	
	public bool deadBoss;
	
	float bossCounter;
	float deadBossCounter;
	
	public int randomTrack;
	
	public AudioClip stage7;
	public AudioClip musicBoss01;
	public AudioClip musicFinalBoss01;
	public AudioClip introBoss01;
	public AudioClip deadBoss01;
	
	AudioSource audio;
	
	float counter;
	
	void Awake () {
		
		// Below stage 4 the intro music object survives scene loads.
		if(start_controller.stage < 4){
		DontDestroyOnLoad(GameObject.Find("introMusicController"));
		}
	}
	
	void Start () {
		
		audio = this.GetComponent<AudioSource>();
		player1 = GameObject.Find("Player1");
		boss = GameObject.FindGameObjectWithTag("boss");
		camera = GameObject.Find("Main Camera");
		
		randomTrack = start_controller.musicPlayList[start_controller.stage];
		
		if(randomTrack == 4){randomTrack = 87;}
		if(randomTrack == 21){randomTrack = 88;}
		
		// Clips are loaded from Resources with the number as the name, e.g. track 12 loads "12".
		AudioClip clip = Resources.Load<AudioClip>("" + randomTrack);
			
			audio.clip = clip;
			
			if(start_controller.dificulty == 1){
				audio.Play();
			}
	}
	
	void Update(){
		if(GameObject.Find("Canvas/Canvas/menuPause").GetComponent<menuPause>().menu){
			audio.Pause();
		} else {
			if(!player1.GetComponent<player1>().dead){
				audio.UnPause();
			} else {
				audio.Pause();
			}
		}
	}
	
	void FixedUpdate () {
		
		deadBoss = player1.GetComponent<player1>().deadBoss;
		
		if(camera.GetComponent<camera>().bossMode){
		bossCounter = bossCounter +1;
		}
		
		// Steps 1 to 3 of boss mode each restart the non-looping intro clip, and the count keeps
		// rising, so this happens only at the start.
		if(bossCounter > 0 && bossCounter < 4){
			audio.Stop();
			audio.clip = introBoss01;
			audio.loop = false;
			audio.Play();
		}
		
		// Only step 159 passes this test, so the looping boss track starts once, unless the player
		// is dead at that step.
		if(!player1.GetComponent<player1>().dead && bossCounter > 158 && bossCounter < 160){
			audio.Stop();
			audio.loop = true;
			if(start_controller.stage == 6){
				audio.clip = musicFinalBoss01;
			} else {
				audio.clip = musicBoss01;
			}
			audio.Play();
		}
		
		if(deadBoss){
			deadBossCounter = deadBossCounter+1;
			// On the first three steps after deadBoss is set, the defeat cue plays at volume 0.3.
			if(deadBossCounter > 0 && deadBossCounter < 4){
				audio.Stop();
				audio.loop = false;
				audio.clip = deadBoss01;
				audio.PlayOneShot(deadBoss01, 0.3f);
			}
		}

	}
}
