/*
 * Runs a boss fight as a timeline measured in 60ths of a second, stored in counter, all from
 * FixedUpdate. Each step picks movement and two-shooter firing parameters from counter ranges,
 * fires aimed bullet spreads, moves the boss and handles hit flashes. OnTriggerEnter2D only lowers
 * life and raises the hit flag, and FixedUpdate reacts to both on its next step. The counter
 * advances only while bossPoint01 sits less than 2 units above movePoint, so intro, life fill and
 * phases wait for that. Once life reaches zero, dead drives a flicker, explosion and bomb
 * sequence. Start must run first because it looks up every scene object by name or tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss05 : MonoBehaviour {

	//SOUNDS =====================

	private AudioSource audio;

	/// <summary>
	/// Fetched in Start but not read in the shown code.
	/// </summary>
	private Animator animator;
	public AudioClip bossIntro;

	public AudioClip bossAttack01;
	public AudioClip bossAttack02;
	public AudioClip bossAttack03;

	public AudioClip bossPause01;
	public AudioClip bossPause02;
	public AudioClip bossDamage;
	//===============================

	public GameObject player1;
	private GameObject movePoint;
	private GameObject camera;
	public GameObject bossPoint01;

	public GameObject handL, handR;

	public GameObject shooter01;
	public GameObject shooter02;

	public GameObject healthBar;
	public GameObject enemy;
	public Text text;

	//===================
	private int color;
	private bool laugh;
	private float distanceToBoss;
	private bool guard;
	private bool tremble;
	/// <summary>
	/// Half-width of the random offset added to x and y on each step while tremble is on.
	/// </summary>
	private float trembleAmount;

	/// <summary>
	/// When on, x moves by sin(Time.time*speed)*amount/100 on each step, so an amount of 5 shifts x
	/// by up to 0.05 per step before the pull toward the target.
	/// </summary>
	private bool zigzagMoveX;
	private float zigzagMoveSpeedX;
	private float zigzagMoveAmountX;
	private bool zigzagMoveY;
	private float zigzagMoveSpeedY;
	private float zigzagMoveAmountY;
	/// <summary>
	/// When on, the boss eases toward the player by the kamikazeSpeed fraction of the gap on each
	/// step instead of toward movePoint.
	/// </summary>
	private bool kamikaze;
	private float kamikazeSpeed;

	//===================

	private int shoterColor01;
	/// <summary>
	/// When on, bulletCounter01 only advances during the upper half of each intermitentSpeed01-long
	/// stretch of counter, so volleys come in bursts with pauses between them.
	/// </summary>
	private bool intermitent01;
	private float intermitentSpeed01;
	/// <summary>
	/// Number of bullets per volley; 0 silences this shooter because the spawn loop does no
	/// iterations.
	/// </summary>
	private int num01;
	private float size01;
	private float centreDistance01; //shooter to bullet
	private float sourceDistance01; //line separation
	private float separation01;
	private float bulletSpeed01;
	/// <summary>
	/// Frame units the accumulator must reach before a volley fires.
	/// </summary>
	private int bulletRate01;
	private bool rotation01;
	private float speedRotation01;
	private bool zigzagShoot01;
	private float zigzagApply01;
	private float zigzagShootSpeed01;
	private float zigzagShootAmount01;
	private float rotationZ01;
	/// <summary>
	/// Accumulates frame units (deltaTime*60) toward bulletRate01 and is reset to 0 on each volley.
	/// </summary>
	private float bulletCounter01;
	public int missileDuration01=150;

	public float missileSpeed01 = 50f;
	public float missileMass01= 0.5f;
	public float missileDrag01 = 2f;

	//=================
	private int shoterColor02;
	private bool intermitent02;
	private float intermitentSpeed02;
	private int num02;
	private float size02;
	private float centreDistance02; //shooter to bullet
	private float sourceDistance02; //line separation
	private float separation02;
	private float bulletSpeed02;
	private int bulletRate02;
	private bool rotation02;
	private float speedRotation02;
	private bool zigzagShoot02;
	private float zigzagApply02;
	private float zigzagShootSpeed02;
	private float zigzagShootAmount02;
	private float rotationZ02;
	private float bulletCounter02;

	//=================
	public float handLVelY;
	public float handRVelY;


	/// <summary>
	/// Steps since death, incremented once per FixedUpdate without time scaling; it drives each
	/// stage of the death sequence.
	/// </summary>
	private float deadCounter;




	/// <summary>
	/// 3D prefab spawned 400 times at the start of the explosion.
	/// </summary>
	public Rigidbody finalExplosionParticle;
	public Rigidbody2D missile;
	public Rigidbody2D projectile1;
	public Rigidbody2D projectile2;
	public Rigidbody2D explosion;
	public Rigidbody dropPoints;
	public Rigidbody2D bomba;

	/// <summary>
	/// Timeline clock; after the intro it loops over the phase ranges by wrapping from above 2500
	/// back to 201.
	/// </summary>
	public float counter;
	/// <summary>
	/// Full life, set to 4000 in Start; it is the target of the fill and the divisor for the health
	/// bar.
	/// </summary>
	private float lifeDuration;
	public bool dead;


	/// <summary>
	/// Set by trigger hits and cleared by FixedUpdate once the flash has run for about 4 frame
	/// units.
	/// </summary>
	private bool hit;
	private float hitCounter;
	/// <summary>
	/// Counts hit flashes, not individual hits; at 20 it fills the player's combo bar.
	/// </summary>
	private int comboHitCounter;

	/// <summary>
	/// Starts above zero so the boss is not marked dead before the fill phase raises life to
	/// lifeDuration.
	/// </summary>
	private float life = 1.0f;

	public bool scream;
	public int bulletRate = 5;
	public float bulletSpeed2 = 3.5f;
	public Sprite bossC01;
	public Sprite bossL01;
	public Sprite bossR01;
	public Sprite bossScream01;

	private int playerPos;


	// Use this for initialization
	void Awake (){
	}
	/// <summary>
	/// Overwrites the inspector references with scene lookups; the sprite starts black and
	/// brightens as life fills.
	/// </summary>
	void Start () {
		lifeDuration = 4000f;
		this.player1 = GameObject.Find("Player1");

		
		bossPoint01 = GameObject.FindGameObjectWithTag ("boss");
		shooter01 = GameObject.Find("bossShooter01");
		shooter02 = GameObject.Find("bossShooter02");
		this.movePoint = GameObject.Find ("movePoint");
		this.camera = GameObject.Find ("Main Camera");
		healthBar = GameObject .Find ("Canvas/healthBar");
		text = GameObject.Find("Canvas/gameOver").GetComponent<Text> ();

		audio = GetComponent<AudioSource> ();
		
		animator = GetComponent<Animator>();
		
		GetComponent<SpriteRenderer> ().color = Color.black;
	}

	/// <summary>
	/// Hits only count after counter passes 200, so the boss takes no damage during the intro and
	/// life fill.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){

		// A player bullet costs 1 life, a rejected bullet 2 and a bomb 20, and a bomb also cuts
		// off the current audio to play the damage clip.
		if (counter > 200) {
			if (coll.gameObject.tag == "myBullet01") {
				life -= 1f;
				hit = true;
			}
			if (coll.gameObject.tag == "rejectedBullet") {
				hit = true;
				life -= 2f;
			}
			if (coll.gameObject.tag == "bomb") {
				life -= 20f;
				hit = true;
				
				audio.Stop();
				audio.PlayOneShot(bossDamage,0.3f);
			}
		}
	}

	void FixedUpdate () {
		// Nothing in this file sets dead back to false.
		if (life <= 0) {
			dead = true;
		}

		if (!scream) {
			// A 0.4-unit dead zone keeps the centre sprite while the player is roughly level; for
			// example, boss x 0 and player x -0.5 shows the left sprite, and screaming overrides
			// all three.
			if (this.player1.transform.position.x < transform.position.x - 0.4f) {
				playerPos = -1;
				GetComponent <SpriteRenderer> ().sprite = bossL01;
			} else if (this.player1.transform.position.x > transform.position.x + 0.4f) {
				playerPos = 1;
				GetComponent <SpriteRenderer> ().sprite = bossR01;
			} else {
				playerPos = 0;
				GetComponent <SpriteRenderer> ().sprite = bossC01;
			}
		} else {
			playerPos = 2;
			GetComponent <SpriteRenderer> ().sprite = bossScream01;
		}




		//TIMELINE
		if (counter > 200 && counter < 600) {
			//OPTIONS
			color = 0;
			
			
			// Phases cover counter 200–600, 650–1150, 1250–1650 and 1750–2300; the gaps fall to
			// the last branch, which sets no bullets, so counter 620 gives a pause. In this phase
			// laugh later overrides the scream=false set here.
			laugh = true;
			scream = false;
			guard = true;
			tremble = false;
			trembleAmount = .1f;
			
			zigzagMoveX = false;
			zigzagMoveSpeedX = 1f;
			zigzagMoveAmountX = 10;
			
			zigzagMoveY = true;
			zigzagMoveSpeedY = 2f;
			zigzagMoveAmountY = 0;
			
			kamikaze = true;
			kamikazeSpeed = 0.03f;
			

			//SHOOTERS 
			//shooter 01
			shoterColor01=0;
			num01 = 5; //amount of bullets
			size01 = 1.6f;
			centreDistance01 = 0.5f;//shooter to bulleta
			sourceDistance01 = 0.5f; //line separation	
			separation01 = 0.5f;
			bulletRate01 = 6;
			bulletSpeed01 = 4f;

			rotation01 = true;
			speedRotation01 = 5;

			intermitent01 = true;
			intermitentSpeed01 = 10;

			zigzagShoot01 = true;
			zigzagShootSpeed01 = 10;
			zigzagShootAmount01 = 4;
			
			//shooter 02
			shoterColor02=1;
			// Only shooter 01 fires in this phase.
			num02 = 0; //amount of bullets
			size02 = 1;
			centreDistance02 = 0f;//shooter to bullet
			sourceDistance02 = 0f; //line separation	
			separation02 = 4f;
			bulletRate02 = 3;
			bulletSpeed02 = 1.5f;
			rotation02 = true;
			speedRotation02 = 0;

			intermitent02 = false;
			intermitentSpeed02 = 80;

			zigzagShoot02 = true;
			zigzagShootSpeed02 = 3;
			zigzagShootAmount02 = 8;


		} else if (counter > 650 && counter < 1150) {
			//OPTIONS
			color = 1;
			
			
			// Second phase: horizontal sway at 3.3 rad/s and both shooters active, the second in
			// bursts.
			laugh = false;
			guard = false;
			tremble = false;
			trembleAmount = 1f;
			zigzagMoveX = true;
			zigzagMoveSpeedX = 3.3f;
			zigzagMoveAmountX = 5;
			
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10;
			
			kamikaze = false;
			kamikazeSpeed = 0.005f;
			
			
			//SHOOTERS 
			//shooter 01
			shoterColor01=1;
			num01 = 4; //amount of bullets
			size01 = 2f;
			centreDistance01 = 0f;//shooter to bullet
			sourceDistance01 = 0f; //line separation	
			separation01 = 0.3f;
			bulletRate01 = 4;
			bulletSpeed01 = 8f;
			rotation01 = false;
			speedRotation01 = 10;
			
			intermitent01 = false;
			intermitentSpeed01 = 40;
			
			zigzagShoot01 = true;
			zigzagShootSpeed01 = 5;
			zigzagShootAmount01 = 6;

			//shooter 02
			shoterColor02=2;
			num02 = 6; //amount of bullets
			size02 = 1.4f;
			centreDistance02 = 0f;//shooter to bullet
			sourceDistance02 = 0f; //line separation		
			separation02 = 0.5f;
			bulletRate02 = 10; 
			bulletSpeed02 = 2f;
			rotation02 = false;
			speedRotation02 = 100f;
			
			intermitent02 = true;
			intermitentSpeed02 = 37;
			
			zigzagShoot02 = true;
			zigzagShootSpeed02 = 2;
			zigzagShootAmount02 = 6;	

		} else if (counter > 1250 && counter < 1650) {
			//OPTIONS
			color = 2;
			
			
			// Third phase: the boss stays on its target point and only shooter 02 fires, 11
			// bullets in bursts.
			laugh = true;
			
			guard= false;
			tremble = false;
			trembleAmount = .03f;
			
			
			zigzagMoveX = false;
			zigzagMoveSpeedX = 10f;
			zigzagMoveAmountX = 16;
			
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10;
			
			kamikaze = false;
			kamikazeSpeed = 0.01f;
			
			
			//SHOOTERS 
			//shooter 01
			shoterColor01=0;
			// Shooter 01 is silent in this phase.
			num01 = 0; //amount of bullets
			size01 = 1;
			centreDistance01 = 0f;//shooter to bullet
			sourceDistance01 = 0f; //line separation	
			separation01 = 0f;
			bulletRate01 = 5;
			bulletSpeed01 = 2f;
			rotation01 = false;
			speedRotation01 = 0f;
			
			intermitent01 = true;
			intermitentSpeed01 = 40;
			
			zigzagShoot01 = false;
			zigzagShootSpeed01 = 10;
			zigzagShootAmount01 = 14;
			
			//shooter 02
			shoterColor02=2;
			num02 = 11; //amount of bullets
			size02 = 1;
			centreDistance02 = 0f;//shooter to bullet
			sourceDistance02 = 0f; //line separation	
			separation02 = 0.2f;
			bulletSpeed02 = 6f;
			bulletRate02 = 4; 
			rotation02 = false;
			speedRotation02 = 15;
			
			intermitent02 = true;
			intermitentSpeed02 = 45;
			
			zigzagShoot02 = false;
			zigzagShootSpeed02 = 0.2f;
			zigzagShootAmount02 = 12;	
		} else if (counter > 1750 && counter < 2300) {
			//OPTIONS
			color = 0;


			// Fourth phase: the boss chases the player slowly while shooter 01 fires bursts of 11
			// and shooter 02 fires single rotating shots.
			laugh = false;
			
			guard= true;
			tremble = false;
			trembleAmount = .03f;


			zigzagMoveX = false;
			zigzagMoveSpeedX = 7f;
			zigzagMoveAmountX = 14;
			
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10;

			// 0.009 closes just under 1% of the gap to the player on each step.
			kamikaze = true;
			kamikazeSpeed = 0.009f;


			//SHOOTERS 
			//shooter 01
			shoterColor01=0;
			num01 = 11; //amount of bullets
			size01 = 1;
			centreDistance01 = 0f;//shooter to bullet
			sourceDistance01 = 0f; //line separation	
			separation01 = 0.2f;
			bulletRate01 = 4;
			bulletSpeed01 = 7f;
			rotation01 = false;
			speedRotation01 = -10;

			intermitent01 = true;
			intermitentSpeed01 = 55;

			zigzagShoot01 = false;
			zigzagShootSpeed01 = 20;
			zigzagShootAmount01 = 20;

			//shooter 02
			shoterColor02=1;
			num02 = 1; //amount of bullets
			size02 = 1.3f;
			centreDistance02 = 0f;//shooter to bullet
			sourceDistance02 = 0f; //line separation	
			separation02 = 1.5f;
			bulletSpeed02 = 1.6f;
			bulletRate02 = 2; 
			rotation02 = true;
			speedRotation02 = 12;
			
			intermitent02 = false;
			intermitentSpeed02 = 80;
			
			zigzagShoot02 = false;
			zigzagShootSpeed02 = 3;
			zigzagShootAmount02 = 4;	

		} else {
			//OPTIONS
			laugh = false;
			// Used in the gaps between phases and while dead: no bullets, no sway, the boss eases
			// back to its point; color and shooter colors keep their previous values.
			scream = false;
			guard = true;
			tremble = false;
			trembleAmount = .03f;


			zigzagMoveX = false;
			zigzagMoveSpeedX = 10f;
			zigzagMoveAmountX = 16;
			
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10;
			
			kamikaze = false;
			kamikazeSpeed = 0.01f;


			//SHOOTERS 
			//shooter 01
			num01 = 0; //amount of bullets
			// Only num01 and num02 matter here, because at 0 nothing spawns.
			size01 = 1f;
			centreDistance01 = 0;//shooter to bullet
			sourceDistance01 = 0; //line separation	
			separation01 = 1f;
			bulletRate01 = 6;
			bulletSpeed01 = 0.5f;
			rotation01 = false;
			speedRotation01 = 0;

			intermitent01 = true;
			intermitentSpeed01 = 40;

			zigzagShoot01 = false;
			zigzagShootSpeed01 = 10;
			zigzagShootAmount01 = 4;

			//shooter 02
			num02 = 0; //amount of bullets
			size02 = 1f;
			centreDistance02 = 0f;//shooter to bullet
			sourceDistance02 = 0f; //line separation	
			separation02 = 4f;
			bulletRate02 = 3;
			bulletSpeed02 = 1.5f;
			rotation02 = false;
			speedRotation02 = 0;
			
			intermitent02 = true;
			intermitentSpeed02 = 80;
			
			zigzagShoot02 = true;
			zigzagShootSpeed02 = 3;
			zigzagShootAmount02 = 4;	

		}


		// While the camera is in boss mode, bossPoint01 eases toward 2.3 above movePoint by 5% per
		// step; for example, y 10 with movePoint at 0 becomes 10+(2.3-10)*0.05 = 9.615.
		if (GameObject.Find ("Main Camera").GetComponent<camera>().bossMode==true){
			bossPoint01.transform.position = new Vector3 (bossPoint01.transform.position.x,Mathf.Lerp (bossPoint01.transform.position.y, this.movePoint.transform.position.y + 2.3f, 0.05f), bossPoint01.transform.position.z);
		}





		//SHOOT!
		if (!dead) {
			// Resetting to 0 drops any overshoot, so the volley spacing depends on step size.
			if (bulletCounter01 >= bulletRate01) {
				bulletCounter01 = 0;
				
				for (int i = 0; i < num01; i++) {
					
					Rigidbody2D projectileInstance;
					// Spawn x offsets are (-num/2+i)*source+source/2, centred on the shooter; with
					// num 5 and source 0.5 they are -1, -0.5, 0, 0.5, 1. The spawn point is also
					// pushed centreDistance down in world space, and the rotation is the boss's
					// turned 180° about z.
					projectileInstance = Instantiate (projectile1, shooter01.transform.position + Vector3.down * (centreDistance01) +
						new Vector3 ((-num01 / 2f + i) * sourceDistance01 + sourceDistance01/2f , 0, 0), 
						transform.rotation * Quaternion.Euler (0, 0, 180));
					
					// The local vector (offset,-1) is at least length 1, so after clamping each
					// bullet moves at exactly bulletSpeed01 and separation only sets its angle:
					// offset 1 gives 45° off the aim line.
					projectileInstance.velocity = Vector3.ClampMagnitude (shooter01.transform.TransformDirection (Vector3.down + new Vector3 ((-num01 / 2f + i) * separation01 + separation01/2, 0, 0)), 1) * bulletSpeed01;
					
					projectileInstance.transform.localScale = new Vector3 (1, 1, 1) * size01;
				}


			}

			// Same spread logic for shooter 02 with its own parameters.
			if (bulletCounter02 >= bulletRate02) {
				bulletCounter02 = 0;
				
				for (int i = 0; i < num02; i++) {
					
					Rigidbody2D projectileInstance;
					projectileInstance = Instantiate (projectile2, shooter02.transform.position + Vector3.down * (centreDistance02) +
						new Vector3 ((-num02 / 2f + i) * sourceDistance02 + sourceDistance02/2f , 0, 0), 
						transform.rotation * Quaternion.Euler (0, 0, 180));
					
					projectileInstance.velocity = Vector3.ClampMagnitude (shooter02.transform.TransformDirection (Vector3.down + new Vector3 ((-num02 / 2f + i) * separation02 + separation02/2, 0, 0)), 1) * bulletSpeed02;
					
					projectileInstance.transform.localScale = new Vector3 (1, 1, 1) * size02;
				}
				
				
			}
		}









		// Only frame units count, so the accumulator advances whether or not counter is moving.
		if (intermitent01) {
			// With intermitentSpeed01 10, counter 3 gives 3>5, which is false, and counter 7
			// passes, so firing happens in the second half of each window of 10.
			if ((counter % intermitentSpeed01) > intermitentSpeed01 / 2) {
				// deltaTime*60 converts seconds to frame units; with a 0.02 s fixed step it adds
				// 1.2.
				bulletCounter01+=Time.deltaTime*60f;
				
			}
			
		} else {
			bulletCounter01+=Time.deltaTime*60f;
			
		}
		
		if (zigzagShoot01 == true) {
			// Degrees of sine sway added to the shooter's aim angle below.
			zigzagApply01 = Mathf.Sin (Time.time * zigzagShootSpeed01) * zigzagShootAmount01;
		} else {
			zigzagApply01=0;
		}
		
		
		
		
		
		
		if (intermitent02) {
			
			
			if ((counter % intermitentSpeed02) > intermitentSpeed02 / 2) {
				bulletCounter02+=Time.deltaTime*60f;
			}
			
		} else {
			bulletCounter02+=Time.deltaTime*60f;
		}
		
		if (zigzagShoot02 == true) {
			zigzagApply02 = Mathf.Sin (Time.time * zigzagShootSpeed02) * zigzagShootAmount02;
		} else {
			zigzagApply02=0;
		}
		
		
		
		//MOVEMENT==========
		if (zigzagMoveX == true) {
			// This shift is added on each step before the pull toward the target, so it acts as a
			// wobble around it rather than a fixed orbit.
			transform.position = new Vector3 (transform.position.x + Mathf.Sin (Time.time * zigzagMoveSpeedX) * (zigzagMoveAmountX / 100), transform.position.y, transform.position.z);
		} else {
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, transform.position.x, 0.05f), transform.position.y, transform.position.z);
		}
		
		if (zigzagMoveY == true) {
			transform.position = new Vector3 (transform.position.x, transform.position.y + Mathf.Sin (Time.time * zigzagMoveSpeedY) * (zigzagMoveAmountY / 100), transform.position.z);
		}else {
			transform.position = new Vector3 (transform.position.x, Mathf.Lerp (transform.position.y, transform.position.y, 0.05f), transform.position.z);
		}
		
		
		// The chase eases by a fraction of the gap on each step; otherwise x goes toward movePoint
		// and y toward bossPoint01, both at 5% per step.
		if (kamikaze == true) {
			transform.position = new Vector3 (Mathf.Lerp(transform.position.x,this.player1.transform.position.x,kamikazeSpeed), 
			                                  Mathf.Lerp (transform.position.y, this.player1.transform.position.y , kamikazeSpeed), 
			                                  transform.position.z);
		}else {
			transform.position = new Vector3 (Mathf.Lerp(transform.position.x,this.movePoint.transform.position.x,0.05f), 
			                                  Mathf.Lerp (transform.position.y, bossPoint01.transform.position.y, 0.05f), 
			                                  transform.position.z);
		}
		
		
		// Jitter is applied last, after all other movement on the step.
		if (tremble == true) {
			transform.position = new Vector3 (transform.position.x + Random.Range (-trembleAmount, trembleAmount),
			                                  transform.position.y + Random.Range (-trembleAmount, trembleAmount),
			                                  transform.position.z);
		}
		
		

		// Hits that arrive while a flash is running only keep hit true: they neither restart the
		// flash nor add to the combo, and they all share one drop.
		if (hit) {

			// hitCounter is 0 only on the first step of a flash, so each flash counts once.
			if (hitCounter == 0) comboHitCounter++;
			if(comboHitCounter==20){
				player1.GetComponent<player1>().comboBarCounter=60;
				comboHitCounter=0;
			}
			player1.GetComponent<player1>().hitSoundTrig=true;

			hitCounter+=Time.deltaTime*60f;
			if (hitCounter < 4) {
				GetComponent <SpriteRenderer> ().color = new Color (0.7f, 0.7f, 0.7f);
			}else {
				// When the flash ends, a half-size points drop spawns 1 unit below the boss at a
				// random x within ±1.
				Rigidbody dropPointsInstance = Instantiate (dropPoints, transform.position+ Vector3.right * Random.Range(-1f,1f) + Vector3.down * 1f, transform.rotation);
				dropPointsInstance.transform.localScale = new Vector3 (1, 1, 1) * 0.5f;
				GetComponent <SpriteRenderer> ().color = Color.white;
				hitCounter = 0;
				hit = false;
			}
		}else {
			// During the life fill, the black-to-white tint further down runs later in the same
			// step and overrides this.
			GetComponent <SpriteRenderer> ().color = Color.white;
		}




		// Screams for 10 of every 19 frame units of counter; the sprite code at the top of the
		// next step reads the result.
		if (laugh) {
			if(counter%19f<10f){scream=true;}else{scream=false;}
		}
		


		
		// Adds to the angle on each step without time scaling, so speed 5 turns the shooter 5° per
		// step; turning it off snaps back to 0.
		if (rotation01 == true) {
			rotationZ01 += speedRotation01;
		} else {
			rotationZ01=0;
		}
		if (rotation02 == true) {
			rotationZ02 += speedRotation02;
		} else {
			rotationZ02=0;
		}
		
		
		
		// Vector2.Angle returns 0–180 without sign, so the inverter restores the sign when the
		// player is below the boss.
		Vector2 direction = new Vector2 (this.player1.transform.position.x - transform.position.x, this.player1.transform.position.y - transform.position.y);
		
		//Y inverter
		float inverter;
		// For a player straight below, the angle is 90 and the sign flips it to -90, so the z
		// angle becomes 0 and local down points at the player; a player to the right gives 90,
		// turning local down to face right.
		if (this.player1.transform.position.y < transform.position.y) {
			inverter = -1;
		} else {
			inverter = 1;
		}
		
		shooter01.transform.localEulerAngles = new Vector3 (shooter01.transform.rotation.x, 
		                                                    shooter01.transform.rotation.y, 
		                                                    90 + Vector2.Angle (Vector2.right, direction) * inverter + rotationZ01+ zigzagApply01 );
		shooter02.transform.localEulerAngles = new Vector3 (shooter02.transform.rotation.x, 
		                                                    shooter02.transform.rotation.y, 
		                                                    90 + Vector2.Angle (Vector2.right, direction) * inverter + rotationZ02+ zigzagApply02 );
		
		
		
		if (!dead) {
			// Counter advancement waits until the camera has brought the boss point to less than 2
			// units above movePoint.
			distanceToBoss = bossPoint01.transform.position.y - this.movePoint.transform.position.y;



			if (distanceToBoss < 2) {
				counter += Time.deltaTime*60f;

				// Life jumps 15% of the way to 4000 on each step, from 1 to about 601 after one
				// step, and the sprite brightens with life/lifeDuration.
				if (counter > 120 && counter < 200) {
					life = Mathf.Lerp (life, lifeDuration, 0.15f);
					GetComponent <SpriteRenderer> ().color = Color.Lerp (Color.black, Color.white, (life / lifeDuration));
				}
				
				
				if (counter > 120) {
					// Bar width is the fraction left, so 2000 of 4000 gives a half-width bar.
					healthBar.GetComponent<RectTransform> ().localScale = new Vector3 (life / lifeDuration, 1, 2f);
				}
				
			}
			
			
			
			// Warning text for the first 80 frame units, cleared just after in the 81–84 window.
			if(counter>0 && counter < 80){
				text.text="warning!";
			}
			
			// The narrow window limits how many steps trigger the intro clip; looping is switched
			// off first.
			if(counter>50 && counter<52){
				audio.loop=false;
				audio.Stop();
				audio.PlayOneShot(bossIntro,1f);
				
			}
			
			if(counter>81 && counter<84){
				text.text=string.Empty;
			}
			
			//counter limit///
			if(counter>2500){
				// Wrapping to 201 instead of 0 skips the intro and fill and keeps damage enabled.
				counter=201;
			}
		
		}

		
		//DEAD==================
		if (dead) {
			// The counter is pinned near one step's worth, so the timeline stays in the no-fire
			// branch, damage stays off and laugh keeps scream on.
			player1.GetComponent<player1>().deadBoss=true;
			counter=0;
			counter+=Time.deltaTime*60f;

			zigzagMoveX=false;
			zigzagMoveY = false;
			kamikaze=false;
			guard=false;
			scream=true; 


			// Black for 2 of every 8 steps, white otherwise, giving a flicker.
			deadCounter++;
			if(deadCounter%8>1){
				GetComponent <SpriteRenderer> ().color =Color.white;
			}else {
				GetComponent <SpriteRenderer> ().color =Color.black;
			}
			// For 100 steps the boss drifts toward the player's x at 2% with ±0.1 jitter, and the
			// health bar collapses to zero height.
			if(deadCounter<100){
				laugh=true;
				
				healthBar.GetComponent<RectTransform> ().localScale = new Vector2 (life / 300, 0);
				// Disables the BoxCollider2D on the object tagged boss on each of these steps.
				GameObject.FindGameObjectWithTag ("boss").GetComponent<BoxCollider2D> ().enabled = false;
				transform.position = new Vector3(Mathf.Lerp(transform.position.x,this.player1.transform.position.x,0.02f)+Random.Range(-0.1f,0.1f),
				                                 Mathf.Lerp(transform.position.y,bossPoint01.transform.position.y,0.02f)+Random.Range(-0.1f,0.1f),
				                                 bossPoint01.transform.position.z*Random.Range(-0.1f,0.1f));
			}

			if (deadCounter>49 && deadCounter < 100) {
				// The particle burst fires once at step 50; from then until step 99 the sprite is
				// hidden and the camera shakes.
				if(deadCounter==50){
					for(int i=0;i<400;i++){
						Rigidbody finalExplosionParticleInstance = Instantiate (finalExplosionParticle, transform.position , transform.rotation);
						finalExplosionParticleInstance.transform.localScale = new Vector3 (1, 1, 1) * 0.5f;
					}
				}
				this.camera.GetComponent<camera>().bossShake=true;
				GetComponent <Renderer> ().enabled = false;

				// Fires at every multiple of 5, so steps 50 through 95 spawn 10 bombs at random
				// offsets within ±1.5.
				if(deadCounter%5<1){
					Instantiate (bomba, transform.position + new Vector3(Random.Range(-1.5f,1.5f),Random.Range(-1.5f,1.5f),transform.position.z), transform.rotation);
				}

			}

		}
	}
}
