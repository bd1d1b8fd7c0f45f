/*
 * Drives the player ship of a vertical scroller. FixedUpdate keeps the ship inside the camera
 * view, applies input forces and carries the ship upward with the camera's scroll speed; it also
 * fires volleys of projectile clones and runs the respawn blink and the after-boss ending. Update
 * handles bombs, the boost and combo bars, the continue countdown and game over, the looping sound
 * triggers and the heart and bomb icons. Much shared state sits in static fields of
 * start_controller (hearts, bombs, rank, powerUp, stage, score, continues), which this script both
 * reads and writes. shotDown links the two loops: Update latches a press of "shot", and
 * FixedUpdate reads it and then clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class player1 : MonoBehaviour {

	/// <summary>
	/// Force added on each physics step for each held axis. It is set to 1.6 or 0.6 from speedUp
	/// while canShot is true, so the initial 1 only holds until the first shot check.
	/// </summary>
	private float moveRatio=1;

	private Animator animator;
	Rigidbody2D rb;
	GameObject movePoint;
	GameObject boss;
	GameObject camera;

	public GameObject sateliteL, sateliteR, shooter;

	public Rigidbody2D jumpSprite;
	GameObject jumpSpriteClone;
	GameObject comboBar;
	GameObject boostBar;
	GameObject menuPauseObject;
	GameObject turbo;
	GameObject aigua;
	GameObject playerDust;


	/// <summary>
	/// Digit shown in the continue prompt. It drops every 90 game-over frames, or on a "shield"
	/// press after frame 170; at 0 the continues are zeroed. Each hit resets it to 10.
	/// </summary>
	int countDown=10;
	public float boostBarCounter;
	bool canBoost;
	/// <summary>
	/// minY and maxY are offsets from the camera's y, while minX and maxX are absolute world x
	/// limits.
	/// </summary>
	float minY;
	float maxY;
	float minX=-2.5f;
	float maxX=2.5f;

	public Button bombButton;
	bool throwBomb;
	int bombCounter;
	bool openScreen1;
	float size;

	public bool
		jump;
	public bool pointSoundTrig, shieldSoundTrig, enemyExplosionTrig, hitSoundTrig;
	public int pointSoundCounter, shieldSoundCounter, enemyExplosionCounter, hitSoundCounter;
	public bool dead;
	public bool bombStopperAtEnd;
	public bool canShot=true;
	public bool canJump=true;
	public bool speedUp=true;

	AudioSource lazer01, powerUp01, playerDead, gameoverSound, pointSound, shieldSound, shieldInUse, shieldCharging, shieldFail, hitSound, enemyExplosion, engineExplode2, engineStart, stageClear;
	bool engineSoundOneShot = true;
	public Sprite shipC01, shipL01, shipR01,ham1,ham2,ham3;

	public GameObject hamsterEnd;

	int spriteCounter;

	public bool booster;
	int boosterCounter;

	public GameObject heart;

	public bool deadBoss;
	int deadBossCounter;

	public bool noBossClear;

	public bool menuMove;
	int weapon;

	public bool bounds=true;
	public int continuesCounter;



	public int score, topScore; 

	public float camSpeed;
	public bool endAnimation;
	int endAnimationCounter;
	float deadZone;

	/// <summary>
	/// 1 while alive. A hit drops it to 0, which starts the respawn sequence in FixedUpdate; that
	/// sequence sets it back to 1 at step 160.
	/// </summary>
	private int life = 1;

	private float player1SpeedX,player1SpeedY;

	public float camX=0f, camY;

	public float ShotH,ShotV;
	float shootingAngle;
	bool dash=false;
	float dashCounter;
	float dashSpeed;

	float velocitatX;
	float velocitatY;

	float speedUpCounter;
	float posX,posY;

	//direcció per a disparar.
	public Vector3 shotDirection;

	Vector3 shotDirectionL;
	Vector3 shotDirectionR;

	float shotHoldCounter;
	public Text  TextGameover,TextScore,TextTopScore,TextLife,TextBombs,TextRank,comboHitCounterText,comboPoints,weaponLevel,TextContinues;
	int menuCounter;
	float counter;
	float gameoverCounter;
	Image panel;
	//prefab to instantiate.
	public Rigidbody2D projectile,missile,dropPowerUp,explosion,bomb;
	/// <summary>
	/// Reused for every Instantiate in a volley, so only the last spawned clone stays referenced.
	/// </summary>
	Rigidbody2D clone;

	bool dropBomb;
	public bool canBomb;

	/// <summary>
	/// Time since the last bomb, in 60ths of a second; shake is cleared while it is between 50 and
	/// 70.
	/// </summary>
	float canBombCounter=0;
	int bombs;

	public bool shake;
	public float v, h,h2;

	bool superShot;
	float superShotCounter;
	int shotDirectionAnim = 0;

	bool canMove;

	public int comboBarCounter, comboHitCounter,comboMultiply;
	int counterResurreccio;

	bool resurreccio = false;

	public Vector3 minCameraPos, maxCameraPos;
	public bool TESTinvencible = false;
	bool invencible= false;

	public int ships, shipsCounter;

	public static float powerUp;

	int randomColorCounter=0;
	int randomColor=0;

	/// <summary>
	/// Fire cooldowns in 60ths of a second. A volley fires once its counter reaches 6 - powerUp, so
	/// power level 1 fires every 5 units and level 3 every 3 units.
	/// </summary>
	float bulletCounter1=0f;
	float bulletCounter2=0f;
	float bulletCounter3=0f;
	float bulletRushCounter=0f;
	public bool bulletRush=false;


	bool canshot;
	float canshotCounter=0f;

	/// <summary>
	/// Physics steps since the last bomb (it also starts at 0 on scene load). Below 200 the ship
	/// blinks and the charging sound loops; at exactly 200 canBomb is set back to true.
	/// </summary>
	public float shieldCounter = 0f;
	public bool shield = true;
	public bool canShield = true;

	int shieldTime = 0;
	public bool shieldCharge=false;

	public float distanceToBoss;


	public Image continueBgd;

	public Rigidbody finalExplosionParticle; 

	public GameObject[] hearts;
	public GameObject[] bombas;

	/// <summary>
	/// Frame-counted timers throughout this script assume this 60 fps target. movePoint is found
	/// here so that Start can place the ship relative to it.
	/// </summary>
	void Awake () {
		Application.targetFrameRate = 60;
		//Desactivar les accions a multitouch
		Input.multiTouchEnabled = false;

		movePoint = GameObject.Find ("movePoint"); 
	}
	// Use this for initialization
	void Start () {
		Cursor.visible = false;
		continueBgd = GameObject.Find ("Canvas/Canvas/continueBgd").GetComponent<Image>();

		menuPauseObject = GameObject.Find ("Canvas/Canvas/menuPause");
		menuPauseObject.SetActive (true);
		hearts= GameObject.FindGameObjectsWithTag ("heartContainer");
		bombas = GameObject.FindGameObjectsWithTag ("bombContainer");
		comboBar = GameObject.Find ("Canvas/comboBar");
		boostBar = GameObject.Find ("Canvas/boostBar");

		// The tag search only sizes the arrays; they are then refilled by name (heart0..heart5,
		// bomb0..bomb5) so that each index matches its name. Writing indices 0 to 5 needs at least
		// six tagged objects of each kind.
		for (int i = 0; i < 6; i++) {
			hearts[i] = GameObject.Find ("heart" + i);
		}
		for (int i = 0; i < 6; i++) {
			bombas [i] = GameObject.Find ("bomb" + i);
		}

		animator = GetComponent<Animator>();
		rb = gameObject.GetComponent<Rigidbody2D>();
		 boss = GameObject.FindGameObjectWithTag ("boss");

		sateliteL = GameObject.Find ("sateliteL");
		sateliteR = GameObject.Find ("sateliteR");
			turbo = GameObject.Find ("Player1/turbo");
		aigua = GameObject.Find ("Player1/aigua");
		playerDust = GameObject.Find ("Player1/playerDust");
		camera = GameObject.Find ("Main Camera");

		// Fades the overlay to transparent over 2 seconds. The same image is faded back to opaque
		// on stage exit and on game over.
		GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (0f, 2F, false);

		// Spawns the ship 4 units below movePoint.
		transform.position = new Vector2(movePoint.transform.position.x,movePoint.transform.position.y-4f);

		AudioSource[] player1Audio = GetComponents<AudioSource>();
		lazer01 = player1Audio [0];
		powerUp01 = player1Audio [1];
		playerDead = player1Audio [2];
		gameoverSound = player1Audio [3];
		pointSound=player1Audio[4];
		stageClear = player1Audio [5];
		engineStart= player1Audio [6];
		engineExplode2= player1Audio [7];

		enemyExplosion=player1Audio[8];
		hitSound=player1Audio[9];
		shieldFail=player1Audio[10];
		shieldCharging=player1Audio[11];
		shieldInUse=player1Audio[12];
		shieldSound=player1Audio[13];

		minY=0.8f;
		maxY=4.7f;

		minX=-2.5f;
		maxX=2.5f;
	}

	/// <summary>
	/// A hit counts only when neither invincibility flag is set, the other collider has one of the
	/// four hazard tags, and neither deadBoss nor shield is set. It removes one heart and one rank
	/// point, drops life to 0 to start respawn, and resets the continue countdown. The death sound
	/// is skipped if the ship is already dead.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		if (invencible == false && TESTinvencible == false) {
			if (coll.gameObject.tag == "enemyBullet01" || coll.gameObject.tag == "wall" || coll.gameObject.tag == "boss" || coll.gameObject.tag == "enemy") {
				if (deadBoss == false && shield == false) {
					if(dead == false)
					playerDead.Play ();
					counterResurreccio = 0;
					start_controller.hearts--;
					shipsCounter = 0;
					life--;
					start_controller.rank--;
					countDown = 10;
					gameoverCounter = 0;
					// Loses one power level but never goes below 1; for example, 3 becomes 2, and
					// 1 stays 1.
					if (start_controller.powerUp > 1) {
						start_controller.powerUp--;
						superShot = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs in this order: clamp to the view, apply input, scroll with the camera, pull the
	/// satellites in, then respawn, blink, firing, ending sequence and shield charge.
	/// </summary>
	void FixedUpdate() {

		if (transform.position.x<minX){
		transform.position=new Vector2(minX,transform.position.y);
		}
		if (transform.position.x>maxX){
			transform.position=new Vector2(maxX,transform.position.y);
		}
		// The y limits follow the camera. With the camera at y 10, the floor is 10 - 4.6 + 0.8 =
		// 6.2 and the ceiling is 10 + 4.7 = 14.7.
		if (transform.position.y<camera.transform.position.y-4.6f+minY){
			transform.position=new Vector2(transform.position.x,camera.transform.position.y-4.6f+minY);
		}

		if (transform.position.y>camera.transform.position.y+maxY){
			transform.position=new Vector2(transform.position.x,camera.transform.position.y+maxY);
		}
	
		if (deadBoss == false) {

			if (canMove) {
				// Only a near-full tilt past 0.9 adds force, so analogue input behaves like
				// digital input. Both axes can push on the same step, which allows diagonals.
				if (Input.GetAxis ("HorizontalKeys") > 0.9f) {
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (moveRatio, 0));
				} else if (Input.GetAxis ("HorizontalKeys") <- 0.9f) {
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-moveRatio, 0));
				} 
				if (Input.GetAxis ("VerticalKeys") > 0.9f) {
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, moveRatio));
				} else if (Input.GetAxis ("VerticalKeys") < -0.9f) {
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, -moveRatio));
				} 
			}
		}
		else{
			// After the boss dies the ceiling is raised so the exit flight is not clamped.
			maxY = 20f;
		}
		// The camera's scroll for this step is read fresh and added to y, so the ship keeps its
		// place on screen while the camera moves.
		camSpeed = camera.GetComponent<camera> ().camSpeed;
		transform.position = new Vector2(transform.position.x, transform.position.y + camSpeed);
			if (deadBoss == true) {
				// Each satellite moves halfway toward its slot (0.65 to the side, 0.1 below) on
				// every step, so it trails the ship and halves the gap each time. All three
				// branches do the same.
				sateliteL.transform.position = new Vector3 (Mathf.Lerp (sateliteL.transform.position.x, transform.position.x - 0.65f, 0.5f), Mathf.Lerp (sateliteL.transform.position.y, transform.position.y - 0.1f, 0.5f), transform.position.z);
				sateliteR.transform.position = new Vector3 (Mathf.Lerp (sateliteR.transform.position.x, transform.position.x + 0.65f, 0.5f), Mathf.Lerp (sateliteR.transform.position.y, transform.position.y - 0.1f, 0.5f), transform.position.z);
		}
		else if(speedUp==true){
					sateliteL.transform.position = new Vector3 (Mathf.Lerp (sateliteL.transform.position.x, transform.position.x - 0.65f, 0.5f), Mathf.Lerp (sateliteL.transform.position.y, transform.position.y - 0.1f, 0.5f), transform.position.z);
			sateliteR.transform.position = new Vector3 (Mathf.Lerp (sateliteR.transform.position.x, transform.position.x + 0.65f, 0.5f), Mathf.Lerp (sateliteR.transform.position.y, transform.position.y - 0.1f, 0.5f), transform.position.z);
		}else {
			sateliteL.transform.position = new Vector3 (Mathf.Lerp (sateliteL.transform.position.x, transform.position.x - 0.65f, 0.5f), Mathf.Lerp (sateliteL.transform.position.y, transform.position.y - 0.1f, 0.5f), transform.position.z);
			sateliteR.transform.position = new Vector3 (Mathf.Lerp (sateliteR.transform.position.x, transform.position.x + 0.65f, 0.5f), Mathf.Lerp (sateliteR.transform.position.y, transform.position.y - 0.1f, 0.5f), transform.position.z);
		}

		// Respawn sequence, counted in physics steps. At step 1 bombs are disabled; below step 10
		// resurreccio freezes input sampling in Update; at step 19 it is cleared; at step 160
		// invincibility ends, bombs return and life is 1.
		if (TESTinvencible == false) {
			if (life <= 0) {
				// With the bar at 0, Update banks the combo on its next frame. Because life is 0
				// by then, the hits are dropped without adding score.
				comboBarCounter = 0;
				pointSound.Stop ();
				pointSound.loop = false;
				shieldSound.Stop();
				shieldSound.loop = false;
				if (dead == false) {
					counterResurreccio++;
					invencible = true;
					if (counterResurreccio < 10) {
						resurreccio = true;
					}
					if (counterResurreccio == 1) {
						canBomb = false;
					}
					if (counterResurreccio == 19) {
						if(dead==false)
						resurreccio = false;
					}
					if (counterResurreccio == 160) {
						invencible = false;
						canBomb = true;
						life = 1;
					}
				} else {
					// Once hearts run out, the ship stays hidden until a continue is accepted.
					GetComponent<Renderer> ().enabled = false;
				}
			}
		}

		if (dead == false) {
			if (invencible == true) {
				// Blinks the ship on a period of 8 steps: grey for 4 steps, then white for 4.
				if (counterResurreccio % 8 < 4) {
					GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
					sateliteL.GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
					sateliteR.GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
				} else {
					GetComponent<SpriteRenderer> ().color = Color.white;
					sateliteL.GetComponent<SpriteRenderer> ().color = Color.white;
					sateliteR.GetComponent<SpriteRenderer> ().color = Color.white;
				}
			} else {
				GetComponent<SpriteRenderer> ().color = Color.white;
				sateliteL.GetComponent<SpriteRenderer> ().color = Color.white;
				sateliteR.GetComponent<SpriteRenderer> ().color = Color.white;
			}
		} else {
			// While dead, only the ship blinks; the satellites stay white.
			shield = false;
			sateliteL.GetComponent<SpriteRenderer> ().color = Color.white;
			sateliteR.GetComponent<SpriteRenderer> ().color = Color.white;
			if (invencible == true) {
				if (counterResurreccio % 8 < 4) {
					GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
				} else {
					GetComponent<SpriteRenderer> ().color = Color.white;
				}
			} else {
				GetComponent<SpriteRenderer> ().color = Color.white;
			}
		}

		if (deadBoss == false) {

			if (canShot == true) {
			// Holding shot for more than 6 units switches to slow movement (0.6) and the focused
			// volley; releasing it restores speed 1.6. Inside FixedUpdate, Time.deltaTime is the
			// fixed step, so each step adds that step's length times 60.
			if (Input.GetButton ("shot")) {
				speedUpCounter += Time.deltaTime*60f;
				if(speedUpCounter>6f)
					speedUp = false;
			} else {
				speedUpCounter = 0;
				speedUp = true;
			}

			if (speedUp == true ) {
				moveRatio = 1.6f;
			} else {
				moveRatio = 0.6f;
			}
			}
				
			// While the mouse button is held, fast mode follows the horizontal input from Update:
			// a tilt beyond ±0.2 means fast.
			if (Input.GetMouseButton (0)) {
				if (h > 0.2f || h < -0.2f) {
					speedUp = true;
				} else {
					speedUp = false;
				}
			}


			if (dead == false) {
				if (canshot == false) {
					bulletCounter1 += Time.deltaTime * 60f;
					bulletCounter2 += Time.deltaTime * 60f;
					bulletCounter3 += Time.deltaTime * 60f;
				}

				// Holding shot zeroes the rush counter. After release, bulletRush stays true while
				// the counter's remainder mod 40 is below 10, and the counter only advances in
				// that branch.
				if (Input.GetButton ("shot") ) {
					bulletRushCounter = 0;
				}

				if (Input.GetButton ("shot") ) {
					bulletRush = true;
				}
				else if(bulletRushCounter%40<10)
				{
					bulletRush = true;

					bulletRushCounter += Time.deltaTime * 60f;
				}
				else {
					bulletRush = false;
				}

				// Once the remainder passes 18, the rush and all three fire cooldowns are zeroed.
				if (bulletRushCounter % 40 > 18) {
					bulletRushCounter = 0;
					bulletCounter1 = 0;
					bulletCounter2 = 0;
					bulletCounter3 = 0;
					bulletRush = false;
				}




				if (Input.GetButton ("shot")) {

					if (canMove == true) {
						if (canShot == true) {
						if (speedUp == true) {
							// Fast volley of five shots. The centre shot spawns 0.4 above the ship
							// at speed 16 and scale 1.6. Two shots at ±0.55 fly at speed 16 and
							// scale 1.2. Two outer shots at ±0.85 are tilted ∓8° and fly at speed
							// 25. For the outer shots, ClampMagnitude trims (±0.1, 1), whose
							// length is about 1.005, to unit length.
							if (bulletCounter1 >= 6 - start_controller.powerUp) {

								bulletCounter1 = 0;

								clone = Instantiate (projectile, transform.position + Vector3.up * 0.4f, Quaternion.Euler (0f, 0f, 0f) * transform.rotation * Quaternion.Euler (shotDirection));

								// Uses the ship's local up, so the centre shot follows the ship's
								// rotation.
								clone.velocity = Vector3.ClampMagnitude (transform.TransformDirection (0f, 1f, 0f), 1f) * 16f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1.6f;
								lazer01.Play ();
								clone = Instantiate (projectile, transform.position + Vector3.up * 0.15f + Vector3.right * 0.55f, transform.rotation * Quaternion.Euler (0f, 0f, 0f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.right * 0f, 1f) * 16f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1.2f;

								clone = Instantiate (projectile, transform.position + Vector3.up * 0.15f + Vector3.left * 0.55f, transform.rotation * Quaternion.Euler (0f, 0f, 0f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.left * 0f, 1f) * 16f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1.2f;

								clone = Instantiate (projectile, transform.position + Vector3.up * 0f + Vector3.right *0.85f, transform.rotation * Quaternion.Euler (0f, 0f, -8f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.right * 0.1f, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1f;
								clone = Instantiate (projectile, transform.position + Vector3.up * 0f + Vector3.left * 0.85f, transform.rotation * Quaternion.Euler (0f, 0f, 8f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.left * 0.1f, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1f;
							}
								}
						else {

							// Focused volley: the centre shot spawns from the shooter object, and
							// all five shots fly at speed 25.
							if (bulletCounter3 >= 6 - start_controller.powerUp) {

								bulletCounter3 = 0;

								clone = Instantiate (projectile, shooter.transform.position + Vector3.up * 0.4f+new Vector3(0f,0f,0f), shooter.transform.rotation * Quaternion.Euler (0f, 0f, 0f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1.6f;
								lazer01.Play ();
								clone = Instantiate (projectile, transform.position + Vector3.up * 0.15f + Vector3.right * 0.55f, transform.rotation * Quaternion.Euler (0f, 0f, 0f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.right * 0f, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1.2f;

								clone = Instantiate (projectile, transform.position + Vector3.up * 0.15f + Vector3.left * 0.55f, transform.rotation * Quaternion.Euler (0f, 0f, 0f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.left * 0f, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1.2f;

								clone = Instantiate (projectile, transform.position + Vector3.up * 0f + Vector3.right *0.85f, transform.rotation * Quaternion.Euler (0f, 0f, -8f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.right * 0.1f, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1f;
								clone = Instantiate (projectile, transform.position + Vector3.up * 0f + Vector3.left * 0.85f, transform.rotation * Quaternion.Euler (0f, 0f, 8f));
								clone.velocity = Vector3.ClampMagnitude (Vector3.up + Vector3.left * 0.1f, 1f) * 25f;
								clone.transform.localScale = new Vector3 (1f, 1f, 1f)*1f;

							}




						}
						}
					}
				} else {
					lazer01.loop = false;
				}


			}
			}

			// Ending sequence, counted in physics steps. From step 401 the end panel shows, at
			// step 420 it opens, on steps 421 and 422 CLEAR is shown and stageClear plays, and
			// after step 430 a shot press starts the exit.
			if (deadBoss == true) {
				shield = false;
				shake = false;
				bombStopperAtEnd = true;
				deadBossCounter++;
				if (deadBossCounter == 420) {
					openScreen1 = true;
				}

			if (deadBossCounter > 400) {

					hamsterEnd.SetActive (true);
					// The panel opens by 0.04 per step up to 0.6, which takes 15 steps from 0. It
					// only opens once the Update frame count passes 100, and it closes again when
					// openScreen1 is cleared.
					if (openScreen1 == true) {
						if (counter > 100f) {
							if (size < 0.6f)
								size += 0.04f;
						}
					} else {
						if(size>0f)
						size-=0.04f;
					}
					// Before step 600 the sprite switches between ham2 and ham1 every 5 steps.
					// After that, ham3 shows for 5 steps out of every 300.
					if (deadBossCounter < 600) {
						if (deadBossCounter % 10 < 5) {
							hamsterEnd.GetComponent<Image> ().sprite = ham2;
						} else {
							hamsterEnd.GetComponent<Image> ().sprite = ham1;
						}
					} else {
					if (deadBossCounter % 300 < 5) {
						hamsterEnd.GetComponent<Image> ().sprite = ham3;
					} else {
						hamsterEnd.GetComponent<Image> ().sprite = ham1;
					}
					}
				// Only the y scale changes, so the panel opens vertically.
				hamsterEnd.GetComponent<Transform> ().localScale = new Vector3 (0.6f, size, 0.6f);
			}

			if (deadBossCounter > 420 && deadBossCounter < 423) {
				TextGameover.text = "CLEAR!";

				stageClear.Play ();
			}

			// Needs a shot press latched by Update after step 430. For stages below 5 it closes
			// the panel, turns on the turbo, fades to black over 3 seconds and plays the engine
			// sound; engineSoundOneShot stops that sound from playing again on later presses.
			if (deadBossCounter > 430 && shotDown) {

				if (start_controller.stage < 5) {
					openScreen1 = false;
					turbo.GetComponent<ParticleSystem> ().enableEmission = true;
					aigua.GetComponent<ParticleSystem> ().enableEmission = false;
					playerDust.GetComponent<ParticleSystem> ().enableEmission = false;
					GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (1f, 3F, false);
					if (engineSoundOneShot ==true) {
						engineExplode2.Play ();
					}
				}
				TextGameover.text = string.Empty;
				endAnimation = true;
				engineSoundOneShot = false;
			}

			// Below stage 5 the ship climbs by Lerp(y, y + 5, SmoothStep(0, 1, 0.1)) = y + 5 ×
			// 0.028 = y + 0.14 per step. At step 220 the stage advances; for example, stage 2
			// becomes 3 and loads "intermig". From stage 5 up, the stage advances and reloads on
			// the first step.
			if (endAnimation == true) {
				endAnimationCounter++;
				if (start_controller.stage < 5) {
					transform.position = new Vector3 (transform.position.x, Mathf.Lerp (transform.position.y, transform.position.y + 5f, Mathf.SmoothStep (0f, 1f, 0.1f)), transform.position.z);

					if (endAnimationCounter == 220) {
						start_controller.stage ++;
						if (start_controller.stage == 3)
							Application.LoadLevel ("intermig");
						else
							Application.LoadLevel ("stage");
					}
				} else if (endAnimationCounter == 1) {
					
					start_controller.stage ++;
					Application.LoadLevel ("stage");
				}
			}


			}

		shieldCounter ++;
		if (canMove == true) {
			if (shieldCounter == 200) {
				canBomb = true;
			}
			if (shieldCounter < 200) {
				// Grey on 6 of every 10 steps; every other remainder shows white.
				if (shieldCounter % 10 < 6) {
					GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
					sateliteL.GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
					sateliteR.GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
				} else if (shieldCounter % 10 > 2 && shieldCounter % 10 < 4) {
					GetComponent<SpriteRenderer> ().color = Color.white;
					sateliteL.GetComponent<SpriteRenderer> ().color = Color.white;
					sateliteR.GetComponent<SpriteRenderer> ().color = Color.white;
				} else {
					GetComponent<SpriteRenderer> ().color = Color.white;
					sateliteL.GetComponent<SpriteRenderer> ().color = Color.white;
					sateliteR.GetComponent<SpriteRenderer> ().color = Color.white;
				}
				// shieldCounter is raised before this check, so the charging loop starts on the
				// first step after a reset.
				if (shieldCounter < 2) {
					shieldCharging.Play ();
					shieldCharging.loop = true;
				}
			} else {
				shieldCharging.Stop ();
				shieldCharging.loop = false;
			}
		}
		// Clears the latch so a press is used at most once, by the first physics step after it.
		shotDown = false;
	}

	bool shotDown;
	/// <summary>
	/// Runs once per rendered frame. Its counters are frame counts, and they keep running while the
	/// continue prompt has set timeScale to 0, which pauses FixedUpdate.
	/// </summary>
	void Update() {
		if (Input.GetButtonDown ("shot")) shotDown = true;

		// Keeps the rank multiplier at least 1 before any combo is banked later in this frame.
		if (start_controller.rank < 1) {
			start_controller.rank = 1;
		}

		// booster is set from outside. On its first frame it raises rank and shows the turbo
		// instead of water and dust; at frame 50 it switches back.
		if (booster == true) {
			boosterCounter++;
			if (boosterCounter == 1) {
				start_controller.rank++;
			}
			turbo.GetComponent<ParticleSystem> ().enableEmission = true;
			aigua.GetComponent<ParticleSystem> ().enableEmission = false;
			playerDust.GetComponent<ParticleSystem> ().enableEmission = false;
			if (boosterCounter == 50) {
				booster = false;
				turbo.GetComponent<ParticleSystem> ().enableEmission = false;
				aigua.GetComponent<ParticleSystem> ().enableEmission = true;
				playerDust.GetComponent<ParticleSystem> ().enableEmission = true;
			}
		}

			// tateMode 0 keeps the inner canvas upright and matches height. Modes 1 and 2 rotate
			// it by -90° or +90° and match width instead.
			if (start_controller.tateMode == 0) {
			 GameObject.Find ("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
			GameObject.Find ("Canvas/Canvas").GetComponent<Transform> ().localEulerAngles = new Vector3 (0f, 0f, 0f);
		}
			else if (start_controller.tateMode == 1) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
			GameObject.Find ("Canvas/Canvas").GetComponent<Transform> ().localEulerAngles = new Vector3 (0f, 0f, -90f);
		} else if(start_controller.tateMode == 2) {
			GameObject.Find ("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
			GameObject.Find ("Canvas/Canvas").GetComponent<Transform> ().localEulerAngles = new Vector3 (0f, 0f, 90f);
		}
		// world is stage - 1 for stages 1 to 7; for example, stage 4 gives world 3. Any stage
		// above 6 loads "escape1".
		if (start_controller.stage == 1) {
			start_controller.world = 0;
		} 
		if (start_controller.stage == 2) {
			start_controller.world = 1;
		} 
		if (start_controller.stage== 3) {
			start_controller.world = 2;
		} 
		if (start_controller.stage == 4) {
			start_controller.world = 3;
		} 
		if (start_controller.stage == 5) {
			start_controller.world = 4;
		} 
		if (start_controller.stage == 6) {
			start_controller.world = 5;
		} 
		if (start_controller.stage == 7) {
			start_controller.world = 6;
		} 
		if(start_controller.stage>6){
			Application.LoadLevel ("escape1");
		}

		// The "shield" button requests a bomb unless the pause menu is open; TaskOnClick makes the
		// same request from the UI button.
		if (!menuPauseObject.GetComponent<menuPause> ().menu && Input.GetButtonDown ("shield") && canBomb == true) {
			throwBomb = true;
		}
		if (bombStopperAtEnd == false && dead == false && canMove == true) {
			if (menuPauseObject.GetComponent<menuPause>().menu==false&&throwBomb == true) {
				if (canBomb == true) {
					throwBomb = false;
					// A bomb costs one bomb and one rank point and gives the shield. Setting
					// shieldCounter to 0 restarts the 200-step wait before canBomb returns. With
					// no bombs left, the fail sound plays instead.
					if (start_controller.bombs > 0) {

						shake = true;
						start_controller.bombs --;
						start_controller.rank--;
						shield = true;
						shieldCounter = 0;
						comboBarCounter = 0;
						Instantiate (bomb, transform.position, transform.rotation);
						canBomb = false;
						canBombCounter = 0;
					}
					else{
					shieldFail.Play ();
					}
				} else {
					shieldFail.Play ();
				}
			}

			// While bombs are locked, the ship's collider is off, so no trigger hits land. Shake
			// clears between 50 and 70 units, about 0.83 to 1.17 seconds. Once canBomb returns,
			// the collider is back on and the shield drops.
			if (canBomb == false) {
				GetComponent<CircleCollider2D> ().enabled = false;
				canBombCounter+= Time.deltaTime*60f;
			if(canBombCounter>50f){
			if(canBombCounter<70f){
				shake = false;
			}
			}
			} else {
				GetComponent<CircleCollider2D> ().enabled = true;
				shield = false;
			}
		}
		// A full boost bar (over 999) raises powerUp by one, up to a cap of 3, raises rank and
		// empties the bar. The bar is clamped to 0..1000 and drawn at counter/1000 width; for
		// example, 250 gives 0.25.
		if (start_controller.boostBarCounter >999) {
			start_controller.powerUp++;
			if (start_controller.powerUp > 3)
				start_controller.powerUp = 3;
			powerUp01.Play ();
			start_controller.rank++;
			start_controller.boostBarCounter = 0;

		}
		else{
			canBoost = false;
		}
		if(start_controller.boostBarCounter>1000)
			start_controller.boostBarCounter = 1000;

		if(start_controller.boostBarCounter<0)
			start_controller.boostBarCounter=0;
		boostBar.GetComponent<RectTransform>().localScale = new Vector3(start_controller.boostBarCounter/1000f,1,2);

		// The combo bar drains one per frame. When it empties, the combo is banked as hits × hits
		// × 100 × rank, but only while life is 1; for example, 5 hits at rank 2 gives 5000. A hit
		// is counted each time the countdown passes through 59.
		comboBarCounter--;
		if(comboBarCounter<=0){
			comboBarCounter = 0;
			if(life==1)
			start_controller.score+=(comboHitCounter*comboMultiply*100)*start_controller.rank;
			comboHitCounter = 0;
		}
		if(comboBarCounter==59){
			comboHitCounter++;
		}
		comboMultiply = comboHitCounter;
		comboBar.GetComponent<RectTransform>().localScale = new Vector3(comboBarCounter/60f,1,2);
		// Input is sampled only when alive, free to move, not respawning and not in the ending. A
		// tilt beyond 0.9 picks the side sprite: positive h shows shipL01 and negative h shows
		// shipR01.
		if (resurreccio == false && deadBoss == false) {
			if (dead == false && canMove == true) {
				v = Input.GetAxisRaw ("VerticalKeys");
				h = Input.GetAxisRaw ("HorizontalKeys");
			}
			deadZone = 0.9f;
			if (h > deadZone) {
				GetComponent<SpriteRenderer> ().sprite = shipL01;
			} else if (h < -deadZone) {
				GetComponent<SpriteRenderer> ().sprite = shipR01;
			} else {
				GetComponent<SpriteRenderer> ().sprite = shipC01;
			}
		}
		// canMove is granted once the counter is between 50 and 100 units, about 0.83 to 1.67
		// seconds after load. The counter keeps growing after that, so this only applies at level
		// start.
		canshotCounter += Time.deltaTime * 60f;
		if (canshotCounter > 50 && canshotCounter < 100) {
			canMove = true;
		}

		// After the boss dies, shooting and bombs stop, the ship faces forward and glides toward a
		// point 4.5 below movePoint at 0.02 per frame until the exit starts.
		if (deadBoss == true) {
			canShot = false;
			canBomb = false;
			spriteCounter++;
			GetComponent<SpriteRenderer> ().sprite = shipC01;
			animator.SetInteger ("turn", 0);
			animator.SetInteger ("updown", 1);
			if (endAnimation == false) {
				transform.position = new Vector2 (Mathf.MoveTowards (transform.position.x, movePoint.transform.position.x, 0.02f), Mathf.MoveTowards (transform.position.y, movePoint.transform.position.y-4.5f, 0.02f));
			}
		}

		// Frames since load. Between frames 41 and 219 the stage banner shows, numbered stage + 1
		// (so stage 0 shows 1), or "warning!" from stage 6 up. Frames 211 to 219 clear it.
		counter++;

		if (counter > 40f && counter < 220f) {
			if (dead == false) {
				if (start_controller.stage < 6) {
					if (start_controller.dificulty == 1)
					{
						TextGameover.text = "zone " + (start_controller.stage + 1);
					}
					if (start_controller.dificulty == 2)
					{
						TextGameover.text = "boss " + (start_controller.stage + 1);
					}
				} else {
					TextGameover.text =  "warning!";
				}
				if (counter > 210 && counter < 250) {
					TextGameover.text =  string.Empty;
				}
			}

		} else { 
			// Death and continue are handled only outside the banner window. gameoverCounter
			// counts frames since death.
			if (dead == true) {
				camera.GetComponent<camera> ().bossShake = true;
				shield = false;
				canMove = false;
				canBomb = false;
				sateliteL.SetActive (false);
				sateliteR.SetActive (false);
				GetComponent<CircleCollider2D> ().enabled = false;
				aigua.GetComponent<ParticleSystem> ().enableEmission = false;
				playerDust.GetComponent<ParticleSystem> ().enableEmission = false;

				gameoverCounter++;

				// The counter is 1 and then 2 on the first two frames, so 40 explosion particles
				// spawn in total, while the game-over sound plays only on the first frame.
				if (gameoverCounter < 3f) {
					for(int i = 0;i<20;i++)
					{
						Rigidbody finalExplosion = Instantiate (finalExplosionParticle, transform.position, transform.rotation);
						finalExplosion.transform.localScale = new Vector3 (1f, 1f, 1f)*0.5f;
					}
				}

				if (gameoverCounter < 2f)
					gameoverSound.Play ();
				// From frame 61 the prompt shows, and timeScale goes to 0 until the player accepts
				// or runs out. A shot press after frame 120 spends a continue, refills hearts and
				// bombs to 4 each, and revives the ship with invincibility.
				if (start_controller.continues > 0) {

					if (gameoverCounter > 60) {
						if (gameoverCounter % 90 == 0) {
							countDown--;
						}
						if (gameoverCounter > 170) {
							if (Input.GetButtonDown ("shield")) {
								countDown--;
							}
						}
						if (countDown == 0) {
							start_controller.continues = 0;
							gameoverCounter = 0;
						}
						continueBgd.enabled = true;
						TextGameover.text = "CONTINUE?\n" + countDown;
						if (gameoverCounter < 65) {
							Time.timeScale = 0;
						}
						if (gameoverCounter > 120&&Input.GetButtonDown("shot")) {
							Time.timeScale = 1;
							invencible = true;
							start_controller.continues--;
							continueBgd.enabled = false;
							canMove = true;
							canBomb = true;
							GetComponent<SpriteRenderer> ().enabled = true;
							sateliteL.SetActive (true);
							sateliteR.SetActive (true);
							GetComponent<CircleCollider2D> ().enabled = true;
							aigua.GetComponent<ParticleSystem> ().enableEmission = true;
							playerDust.GetComponent<ParticleSystem> ().enableEmission = true;
							start_controller.hearts = 4;
							start_controller.bombs = 4;
							dead = false;
							TextGameover.text = string.Empty;
						}
					}
				} else {
					// With no continues left, the screen fades to black over 2 seconds; after 600
					// frames the stage resets to 0 and "logo" loads.
					Time.timeScale = 1;
					TextGameover.text = "GAME OVER";
					GameObject.Find ("Canvas/fadeinout").GetComponent<Image> ().CrossFadeAlpha (1f, 2F, false);
					canMove = false;
					continueBgd.enabled = true;


					if (gameoverCounter > 600) {
						start_controller.stage = 0;
						Application.LoadLevel ("logo");

					}
				}
			}
		}
		// Each trigger flag plays its clip looped on frame 1 and ends the loop after frame 4, then
		// resets. Setting the flag again during those four frames does not restart it.
		if (hitSoundTrig == true) {
			hitSoundCounter++;
			if (hitSoundCounter == 1) {
				hitSound.Play ();
				hitSound.loop = true;
			}
			if (hitSoundCounter > 3) {
				hitSoundTrig = false;
				hitSound.loop = false;
				hitSoundCounter = 0;
			}
		}

		if (enemyExplosionTrig == true) {
			enemyExplosionCounter++;
			if (enemyExplosionCounter == 1) {
				enemyExplosion.Play ();
				enemyExplosion.loop = true;
			}
			if (enemyExplosionCounter > 3) {
				enemyExplosionTrig = false;
				enemyExplosion.loop = false;
				enemyExplosionCounter = 0;
			}
		}

		// Empty hearts mark the ship dead. Hearts are clamped at 0 so the icon switch below still
		// matches a case.
		if (start_controller.hearts <= 0) {
			start_controller.hearts = 0;
			dead = true;
		}
		if (dead == false) {

			if (pointSoundTrig == true) {
				pointSoundCounter++;
				// Adds 1 to the boost bar on each of the four frames, so each point sound is worth
				// 4.
				start_controller.boostBarCounter ++;
				if (pointSoundCounter == 1) {
					pointSound.Play ();
					pointSound.loop = true;
				}
				if (pointSoundCounter > 3) {

					pointSoundTrig = false;
					pointSound.loop = false;
					pointSoundCounter = 0;
				}
			}

			if (shieldSoundTrig == true) {
				shieldSoundCounter++;
				if (shieldSoundCounter == 1) {
					shieldSound.Play ();
					shieldSound.loop = true;
				}
				if (shieldSoundCounter > 3) {

					shieldSoundTrig = false;
					shieldSound.loop = false;
					shieldSoundCounter = 0;
				}
			}
		}
		// Shows the score, the rank and the combo value waiting to be banked.
		TextScore.text = "Score " + start_controller.score+"\n"+"X"+start_controller.rank+" "+(comboHitCounter*comboMultiply*100)+"\nCOMBO "+comboHitCounter;
		weaponLevel.text = "level "+ start_controller.powerUp;
		if (start_controller.dificulty == 1) {
			TextTopScore.text = "stage " + (start_controller.stage + 1) + "\nnormal mode\nTop score\n" + start_controller.topScoreNormal;
		}
		if (start_controller.dificulty == 2) {
			TextTopScore.text = "stage " + (start_controller.stage + 1) + "\nboss mode\nTop score\n" + start_controller.topScoreHard;
		}
		TextContinues.text = "credits " + start_controller.continues;
		// hearts[k] is active when k ≥ 6 - hearts; for example, 4 hearts lights indices 2 to 5.
		// Counts outside 0..6 leave the icons as they were.
		if (start_controller.hearts == 6) {
			hearts [0].SetActive (true);
			hearts [1].SetActive (true);
			hearts [2].SetActive (true);
			hearts [3].SetActive (true);
			hearts [4].SetActive (true);
			hearts [5].SetActive (true);
		} else if (start_controller.hearts == 5) {
			hearts [0].SetActive (false);
			hearts [1].SetActive (true);
			hearts [2].SetActive (true);
			hearts [3].SetActive (true);
			hearts [4].SetActive (true);
			hearts [5].SetActive (true);
		} else if (start_controller.hearts == 4) {
			hearts [0].SetActive (false);
			hearts [1].SetActive (false);
			hearts [2].SetActive (true);
			hearts [3].SetActive (true);
			hearts [4].SetActive (true);
			hearts [5].SetActive (true);
		} else if (start_controller.hearts == 3) {
			hearts [0].SetActive (false);
			hearts [1].SetActive (false);
			hearts [2].SetActive (false);
			hearts [3].SetActive (true);
			hearts [4].SetActive (true);
			hearts [5].SetActive (true);
		} else if (start_controller.hearts == 2) {
			hearts [0].SetActive (false);
			hearts [1].SetActive (false);
			hearts [2].SetActive (false);
			hearts [3].SetActive (false);
			hearts [4].SetActive (true);
			hearts [5].SetActive (true);
		} else if (start_controller.hearts == 1) {
			hearts [0].SetActive (false);
			hearts [1].SetActive (false);
			hearts [2].SetActive (false);
			hearts [3].SetActive (false);
			hearts [4].SetActive (false);
			hearts [5].SetActive (true);
		} else if (start_controller.hearts == 0) {
			hearts [0].SetActive (false);
			hearts [1].SetActive (false);
			hearts [2].SetActive (false);
			hearts [3].SetActive (false);
			hearts [4].SetActive (false);
			hearts [5].SetActive (false);
		}
		// Bomb icons fill from index 0 upward: bombas[k] is active when k < bombs.
		if (start_controller.bombs == 6) {
			bombas [5].SetActive (true);
			bombas [4].SetActive (true);
			bombas [3].SetActive (true);
			bombas [2].SetActive (true);
			bombas [1].SetActive (true);
			bombas [0].SetActive (true);
		} else if (start_controller.bombs == 5) {
			bombas [5].SetActive (false);
			bombas [4].SetActive (true);
			bombas [3].SetActive (true);
			bombas [2].SetActive (true);
			bombas [1].SetActive (true);
			bombas [0].SetActive (true);
		} else if (start_controller.bombs == 4) {
			bombas [5].SetActive (false);
			bombas [4].SetActive (false);
			bombas [3].SetActive (true);
			bombas [2].SetActive (true);
			bombas [1].SetActive (true);
			bombas [0].SetActive (true);
		} else if (start_controller.bombs == 3) {
			bombas [5].SetActive (false);
			bombas [4].SetActive (false);
			bombas [3].SetActive (false);
			bombas [2].SetActive (true);
			bombas [1].SetActive (true);
			bombas [0].SetActive (true);
		} else if (start_controller.bombs == 2) {
			bombas [5].SetActive (false);
			bombas [4].SetActive (false);
			bombas [3].SetActive (false);
			bombas [2].SetActive (false);
			bombas [1].SetActive (true);
			bombas [0].SetActive (true);
		} else if (start_controller.bombs == 1) {
			bombas [5].SetActive (false);
			bombas [4].SetActive (false);
			bombas [3].SetActive (false);
			bombas [2].SetActive (false);
			bombas [1].SetActive (false);
			bombas [0].SetActive (true);
		} else if (start_controller.bombs == 0) {
			bombas [5].SetActive (false);
			bombas [4].SetActive (false);
			bombas [3].SetActive (false);
			bombas [2].SetActive (false);
			bombas [1].SetActive (false);
			bombas [0].SetActive (false);
		}
		// A second, per-frame clamp against inspector-set offsets from the camera. Here x is
		// relative to the camera, unlike the absolute x limits in FixedUpdate.
		if (bounds == true) {
			transform.position = new Vector3 (Mathf.Clamp(transform.position.x,camera.transform.position.x + minCameraPos.x,camera.transform.position.x + maxCameraPos.x),
				Mathf.Clamp (transform.position.y, camera.transform.position.y + minCameraPos.y, camera.transform.position.y  + maxCameraPos.y), transform.position.z);
		}
	}

	/// <summary>
	/// Request from the UI button. It does not check the pause menu itself, but Update only throws
	/// the bomb while the menu is closed.
	/// </summary>
	void TaskOnClick(){
		if (canBomb == true) {
			throwBomb = true;
		}
	}
}
