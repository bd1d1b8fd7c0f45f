/*
 * Runs one boss: a timed loop of attack phases, two aimed bullet emitters, hit feedback and a
 * death sequence. FixedUpdate drives everything. Each step it reads `counter`, fills the phase
 * fields for the current window, then fires, moves and animates the boss from those fields.
 * `counter` starts only once the boss is in place, fills the health bar between 120 and 200, and
 * then cycles through 201–2200. `OnTriggerEnter2D` lowers `life` and sets `hit`. When `life`
 * reaches zero, `dead` stops firing and plays the explosion sequence using its own `deadCounter`.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss07 : MonoBehaviour {

	/////sound/////
	private AudioSource audio;
	public AudioClip bossIntro;
	public AudioClip bossAttack01;
	public AudioClip bossAttack02;
	public AudioClip bossAttack03;
	public AudioClip bossPause01;
	public AudioClip bossPause02;
	public AudioClip bossDamage;

	private Animator animator;

	/////objects/////
	public GameObject player1;
	private GameObject movePoint;
	private GameObject camera;
	public GameObject bossPoint01;
	public GameObject shooter01;
	public GameObject shooter02;
	public GameObject healthBar;
	public GameObject enemy;
	public GameObject musicController;
	public Text text;

	/////stats/////
	private int color;
	/// <summary>
	/// Movement and mood flags for the current phase, rewritten on every FixedUpdate by the phase
	/// block, so values set elsewhere last only until the next step.
	/// </summary>
	private bool laugh;
	private float distanceToBoss;
	private bool guard;
	private bool tremble;
	private float trembleAmount;
	private bool zigzagMoveX;
	private float zigzagMoveSpeedX;
	private float zigzagMoveAmountX;
	private bool zigzagMoveY;
	private float zigzagMoveSpeedY;
	private float zigzagMoveAmountY;
	private bool kamikaze;
	private float kamikazeSpeed;

	/////shooter01/////
	private int shoterColor01;
	/// <summary>
	/// Emitter settings for the current phase. `num` is the bullets per volley (0 fires nothing),
	/// `sourceDistance` spreads spawn points sideways, `separation` fans velocities, and
	/// `bulletRate` is the counter threshold in 1/60-second units.
	/// </summary>
	private bool intermitent01;
	private float intermitentSpeed01;
	private int num01;
	private float size01;
	private float centreDistance01;
	private float sourceDistance01;
	private float separation01;
	private float bulletSpeed01;
	private int bulletRate01;
	private bool rotation01;
	private float speedRotation01;
	private bool zigzagShoot01;
	private float zigzagApply01;
	private float zigzagShootSpeed01;
	private float zigzagShootAmount01;
	private float rotationZ01;
	private float bulletCounter01;

	/////shooter02/////
	private int shoterColor02;
	private bool intermitent02;
	private float intermitentSpeed02;
	private int num02;
	private float size02;
	private float centreDistance02;
	private float sourceDistance02;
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

	/////hands/////
	public int missileDuration01 = 150;
	public float missileSpeed01 = 50f;
	public float missileMass01 = 0.5f;
	public float missileDrag01 = 2f;
	public int bulletRate = 5;
	public float bulletSpeed2 = 3.5f;
	public float handLVelY;
	public float handRVelY;

	/////dead/////
	private float deadCounter;

	/////particles/////
	public Rigidbody finalExplosionParticle;

	/////rigidbody/////
	public Rigidbody2D missile;
	public Rigidbody2D projectile1;
	public Rigidbody2D projectile2;
	public Rigidbody2D explosion;
	public Rigidbody dropPoints;
	public Rigidbody2D bomba;

	/////counters/////
	public float counter = 0;

	/////boss dead/////
	public bool dead = false;

	/////scream/////
	public bool scream;

	/////hit/////
	private bool hit;
	/// <summary>
	/// `hitCounter` times the flash of a single hit. `comboHitCounter` counts hit episodes, not
	/// individual bullets, because it only increments when a flash starts.
	/// </summary>
	private float hitCounter;
	private int comboHitCounter;

	/////boss position/////
	private int playerPos;

	/////bossSprites/////
	public Sprite bossC01;
	public Sprite bossL01;
	public Sprite bossR01;
	public Sprite bossScream01;

	/////debug/////
	private float life = 1f;
	/// <summary>
	/// `life` starts at 1 and is raised toward `lifeDuration` (set to 4000 in Start) while
	/// `counter` is between 120 and 200, so the health bar visibly fills up.
	/// </summary>
	private float lifeDuration = 1000.0f;

	/////functions/////
	void Awake () {
	}

	// Use this for initialization
	void Start () {
		// Overrides the field initializer before any FixedUpdate runs, so the health bar ratio and
		// the fill-up use 4000.
		lifeDuration = 4000.0f;

		player1 = GameObject.Find("Player1");
		bossPoint01 = GameObject.FindGameObjectWithTag("boss");

		shooter01 = GameObject.Find("bossShooter01");
		shooter02 = GameObject.Find("bossShooter02");
		movePoint = GameObject.Find("movePoint");
		camera = GameObject.Find("Main Camera");
		healthBar = GameObject.Find("Canvas/healthBar");
		text = GameObject.Find("Canvas/gameOver").GetComponent<Text>();
		musicController = GameObject.Find("musicCOntroller");
		audio = GetComponent<AudioSource>();
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// Damage is ignored until `counter` passes 200, which covers the intro fill-up and every step
	/// after death, since death keeps resetting `counter` to near zero.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		if(counter>200){
			if(coll.gameObject.tag=="myBullet01"){
				life--;
				hit = true;
			}

			if(coll.gameObject.tag=="rejectedBullet"){
				hit = true;
				life-=5;
			}

			if(coll.gameObject.tag=="bomb"){
				life-=20f;
				hit = true;
				audio.Stop();
				audio.PlayOneShot(bossDamage, 0.3f);
			}
		}
	}

	/// <summary>
	/// Order matters here: phase parameters are set first, then used the same step by the emitters,
	/// movement and rotation code below.
	/// </summary>
	void FixedUpdate(){
		// Only latches `dead`; nothing ever clears it.
		if(life<=0){
			dead = true;
		}

		// The 0.5 dead zone picks the centre sprite when the player is roughly below the boss.
		// While `scream` is on, the scream sprite overrides all three and `playerPos` becomes 2.
		if(scream==false){
			if(player1.transform.position.x<transform.position.x-0.5f){
				playerPos = -1;
				GetComponent<SpriteRenderer>().sprite = bossL01;
			}else if(player1.transform.position.x>transform.position.x+0.5f){
				playerPos = 1;
				GetComponent<SpriteRenderer>().sprite = bossR01;
			}else{
				playerPos = 0;
				GetComponent<SpriteRenderer>().sprite = bossC01;
			}
		}else{
			playerPos = 2;
			GetComponent<SpriteRenderer>().sprite = bossScream01;
		}


		//step00///////
		if(counter>200 && counter<700){
			// Phase windows use strict comparisons, so on a step where `counter` lands exactly on
			// 700, 1200 or 1700 the fallback branch below applies for that step. Because `counter`
			// wraps from above 2200 to 201, the fallback also runs from 2100 to 2200 on every
			// cycle.
			color = 0;
			laugh = true;

			guard = false;
			tremble = false;
			trembleAmount = 0.05f;
			zigzagMoveX = false;
			zigzagMoveSpeedX = 1f;
			zigzagMoveAmountX = 10f;
			zigzagMoveY = false;
			zigzagMoveSpeedY = 0.5f;
			zigzagMoveAmountY = 5f;
			kamikaze = false;
			kamikazeSpeed = 0.01f;

			shoterColor01 = 0;
			num01 = 1;
			size01 = 1f;
			centreDistance01 = 0f;
			sourceDistance01 = 0f;
			separation01 = 0f;
			bulletRate01 = 1;
			bulletSpeed01 = 5f;
			rotation01 = true;
			speedRotation01 = -10f;
			intermitent01 = false;
			intermitentSpeed01 = 40f;
			zigzagShoot01 = true;
			zigzagShootSpeed01 = 10f;
			zigzagShootAmount01 = 4f;

			shoterColor02 = 1;
			num02 = 1;
			size02 = 1f;
			centreDistance02 = 0f;
			sourceDistance02 = 0f;
			separation02 = 0f;
			bulletSpeed02 = 3f;
			bulletRate02 = 1;
			rotation02 = true;
			speedRotation02 = 11f;
			intermitent02 = false;
			intermitentSpeed02 = 80f;
			zigzagShoot02 = true;
			zigzagShootSpeed02 = 3f;
			zigzagShootAmount02 = 4f;
		}

		/////step01/////
		else if(counter>700 && counter<1200){
			color = 1;

			laugh = false;
			scream = true;

			guard = false;
			tremble = false;
			trembleAmount = 3.0f;
			zigzagMoveX = false;
			zigzagMoveSpeedX = 10f;
			zigzagMoveAmountX = 16f;
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10f;
			kamikaze = false;
			kamikazeSpeed = 0.005f;

			shoterColor01 = 1;
			num01 = 1;
			size01 = 1.3f;
			centreDistance01 = 0f;
			sourceDistance01 = 0f;
			separation01 = 1f;
			bulletRate01 = 1;
			bulletSpeed01 = 3.5f;
			rotation01 = true;
			speedRotation01 = 10f;
			intermitent01 = false;
			intermitentSpeed01 = 40f;
			zigzagShoot01 = false;
			zigzagShootSpeed01 = 10f;
			zigzagShootAmount01 = 14f;

			shoterColor02 = 2;
			num02 = 1;
			size02 = 1f;
			centreDistance02 = 0f;
			sourceDistance02 = 0f;
			separation02 = 0f;
			bulletSpeed02 = 5.5f;
			bulletRate02 = 1;
			rotation02 = true;
			speedRotation02 = 18f;
			intermitent02 = false;
			intermitentSpeed02 = 60f;
			zigzagShoot02 = true;
			zigzagShootSpeed02 = 3f;
			zigzagShootAmount02 = 4f;
		}

		/////step02/////
		else if(counter>1200 && counter<1700){
			color = 2;

			laugh = false;

			guard = false;
			tremble = false;
			trembleAmount = 0.03f;
			zigzagMoveX = false;
			zigzagMoveSpeedX = 10f;
			zigzagMoveAmountX = 16f;
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10f;
			kamikaze = false;
			kamikazeSpeed = 0.01f;

			shoterColor01 = 0;
			num01 = 1;
			size01 = 1f;
			centreDistance01 = 0f;
			sourceDistance01 = 0f;
			separation01 = 0f;
			bulletRate01 = 1;
			bulletSpeed01 = 6.7f;
			rotation01 = true;
			speedRotation01 = 10f;
			intermitent01 = false;
			intermitentSpeed01 = 40f;
			zigzagShoot01 = false;
			zigzagShootSpeed01 = 10f;
			zigzagShootAmount01 = 44f;

			shoterColor02 = 2;
			num02 = 1;
			size02 = 2f;
			centreDistance02 = 0f;
			sourceDistance02 = 0f;
			separation02 = 0f;
			bulletSpeed02 = 4f;
			bulletRate02 = 1;
			rotation02 = true;
			speedRotation02 = 18f;
			intermitent02 = false;
			intermitentSpeed02 = 80f;
			zigzagShoot02 = true;
			zigzagShootSpeed02 = 3f;
			zigzagShootAmount02 = 4f;
		}

		/////step03/////
		else if(counter>1700 && counter<2100){
			color = 0;

			laugh = false;

			guard = true;
			tremble = false;
			trembleAmount = 0.03f;
			zigzagMoveX = false;
			zigzagMoveSpeedX = 1f;
			zigzagMoveAmountX = 16f;
			zigzagMoveY = false;
			zigzagMoveSpeedY = 4f;
			zigzagMoveAmountY = 10f;
			kamikaze = false;
			kamikazeSpeed = 0.009f;

			shoterColor01 = 0;
			num01 = 0;
			size01 = 1f;
			centreDistance01 = 9f;
			sourceDistance01 = 0f;
			separation01 = 0f;
			bulletRate01 = 1;
			bulletSpeed01 = 1.8f;
			rotation01 = true;
			speedRotation01 = 6f;
			intermitent01 = false;
			intermitentSpeed01 = 120f;
			zigzagShoot01 = true;
			zigzagShootSpeed01 = 0f;
			zigzagShootAmount01 = 0f;

			shoterColor02 = 1;
			num02 = 6;
			size02 = 1.5f;
			centreDistance02 = 0f;
			sourceDistance02 = 2f;
			separation02 = 0f;
			bulletSpeed02 = 3f;
			bulletRate02 = 0;
			rotation02 = true;
			speedRotation02 = 80f;
			intermitent02 = false;
			intermitentSpeed02 = 60f;
			zigzagShoot02 = false;
			zigzagShootSpeed02 = 0.6f;
			zigzagShootAmount02 = 3f;
		}

		/////step end/////
		else{
			// Fallback settings for the intro, the 2100–2200 gap, boundary steps and death. Both
			// `num` values are 0, so no bullets spawn. `color` and `shoterColor` are not touched
			// and keep their last values.
			laugh = false;
			scream = false;
			guard = true;
			tremble = false;
			trembleAmount = 0.03f;
			zigzagMoveX = false;
			zigzagMoveSpeedX = 10f;
			zigzagMoveAmountX = 16f;
			zigzagMoveY = false;
			zigzagMoveSpeedY = 15f;
			zigzagMoveAmountY = 10f;
			kamikaze = false;
			kamikazeSpeed = 0.01f;

			num01 = 0;
			size01 = 1f;
			centreDistance01 = 0f;
			sourceDistance01 = 0f;
			separation01 = 1f;
			bulletRate01 = 6;
			bulletSpeed01 = 0.5f;
			rotation01 = false;
			speedRotation01 = 0f;
			intermitent01 = true;
			intermitentSpeed01 = 40f;
			zigzagShoot01 = false;
			zigzagShootSpeed01 = 10f;
			zigzagShootAmount01 = 4f;

			num02 = 0;
			size02 = 1f;
			centreDistance02 = 0f;
			sourceDistance02 = 0f;
			separation02 = 4f;
			bulletSpeed02 = 1.5f;
			bulletRate02 = 3;
			rotation02 = false;
			speedRotation02 = 0f;
			intermitent02 = true;
			intermitentSpeed02 = 80f;
			zigzagShoot02 = true;
			zigzagShootSpeed02 = 3f;
			zigzagShootAmount02 = 4f;
		}

		// In boss mode the anchor's y eases 5% per step toward 2.3 above `movePoint`. The boss
		// follows this anchor's y in the movement code.
		if(GameObject.Find("Main Camera").GetComponent<camera>().bossMode){
			bossPoint01.transform.position = new Vector3(bossPoint01.transform.position.x, Mathf.Lerp(bossPoint01.transform.position.y,movePoint.transform.position.y+2.3f,0.05f),bossPoint01.transform.position.z);
		}

		////shooter01////
		if(dead==false){
			// `bulletRate` of 0 fires on every step, because the counter is reset to 0 and 0 >= 0
			// holds again next time.
			if(bulletCounter01>=bulletRate01){
				bulletCounter01 = 0;

				for (int i = 0; i< num01; i++) {
					// Spawn x offset `(-num/2 + i)*sourceDistance + sourceDistance/2` centres the
					// row. For example, num=6 and sourceDistance=2 give -5, -3, -1, 1, 3, 5.
					Rigidbody2D bullet = Instantiate(projectile1, shooter01.transform.position + Vector3.down*centreDistance01 + new Vector3((-num01/2f + i)*sourceDistance01 + sourceDistance01/2,0,0), transform.rotation * Quaternion.Euler(0,0,180));
					// Direction is local down plus a sideways fan term, rotated into world space
					// by the emitter. ClampMagnitude keeps its length at most 1, so `bulletSpeed`
					// sets the top speed, and fanned bullets are clamped back to unit length.
					bullet.velocity = Vector3.ClampMagnitude(shooter01.transform.TransformDirection(Vector3.down+ new Vector3((-num01/2f + i)*separation01 + separation01/2,0,0)),1) * bulletSpeed01;
					bullet.transform.localScale = new Vector3(1,1,1) * size01;
				}
			}
		}

		// In intermittent mode the rate counter only advances in the second half of each period.
		// With a period of 40, it advances only while `counter` mod 40 is above 20, giving bursts
		// separated by pauses.
		if(intermitent01){
			if(counter%intermitentSpeed01 > intermitentSpeed01/2){
				bulletCounter01 += Time.deltaTime*60;
			}
		}else{
			// Inside FixedUpdate `Time.deltaTime` is the fixed step, so multiplying by 60 makes
			// these counters count sixtieths of a second.
			bulletCounter01 += Time.deltaTime*60;
		}

		if(zigzagShoot01){
			// Adds an oscillating angle in degrees to the aim. Amplitude is `zigzagShootAmount`,
			// and speed sets how fast it swings.
			zigzagApply01 = Mathf.Sin(Time.time*zigzagShootSpeed01) * zigzagShootAmount01;
		}else{
			zigzagApply01 = 0;
		}


		////shooter02////
		if(dead==false){
			// Same volley logic as the first emitter, using the second set of fields.
			if(bulletCounter02>=bulletRate02){
				bulletCounter02 = 0;

				for (int i = 0; i< num02; i++) {
					Rigidbody2D bullet = Instantiate(projectile2, shooter02.transform.position + Vector3.down*centreDistance02 + new Vector3((-num02/2f + i)*sourceDistance02 + sourceDistance02/2,0,0), transform.rotation * Quaternion.Euler(0,0,180));
					bullet.velocity = Vector3.ClampMagnitude(shooter02.transform.TransformDirection(Vector3.down+ new Vector3((-num02/2f + i)*separation02 + separation02/2,0,0)),1) * bulletSpeed02;
					bullet.transform.localScale = new Vector3(1,1,1) * size02;
				}
			}
		}

		if(intermitent02){
			if(counter%intermitentSpeed02 > intermitentSpeed02/2){
				bulletCounter02 += Time.deltaTime*60;
			}
		}else{
			bulletCounter02 += Time.deltaTime*60;
		}

		if(zigzagShoot02){
			zigzagApply02 = Mathf.Sin(Time.time*zigzagShootSpeed02) * zigzagShootAmount02;
		}else{
			zigzagApply02 = 0;
		}

		//movement//
		if(zigzagMoveX){
			// Adds a sine offset each step, with the amount scaled down by 100. Amount 16 gives at
			// most 0.16 units per step.
			transform.position = new Vector3(transform.position.x + Mathf.Sin(Time.time*zigzagMoveSpeedX) * (zigzagMoveAmountX/100), transform.position.y, transform.position.z);
		}else{
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,transform.position.x,0.05f), transform.position.y, transform.position.z);
		}

		if(zigzagMoveY){
			transform.position = new Vector3(transform.position.x, transform.position.y + Mathf.Sin(Time.time*zigzagMoveSpeedY) * (zigzagMoveAmountY/100), transform.position.z);
		}else{
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y,transform.position.y,0.05f), transform.position.z);
		}

		if(kamikaze){
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,player1.transform.position.x,kamikazeSpeed), Mathf.Lerp(transform.position.y,player1.transform.position.y,kamikazeSpeed), transform.position.z);
		}else{
			// Without kamikaze, the boss eases 5% per step toward `movePoint`'s x and the anchor's
			// y. With kamikaze it chases the player at `kamikazeSpeed` instead.
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,movePoint.transform.position.x,0.05f), Mathf.Lerp(transform.position.y,bossPoint01.transform.position.y,0.05f), transform.position.z);
		}

		if(tremble){
			// Applied after the easing, so the jitter appears on top of the base position on every
			// step.
			transform.position = new Vector3(transform.position.x + Random.Range(-trembleAmount,trembleAmount), transform.position.y + Random.Range(-trembleAmount,trembleAmount), transform.position.z);
		}

		if(hit){
			// Counts a new hit only on the first step of a flash, while `hitCounter` is still 0.
			if (hitCounter == 0) comboHitCounter++;
			// Every 20 hit episodes, the player's combo bar counter is set to 60 and the count
			// restarts.
			if(comboHitCounter==20){
				player1.GetComponent<player1>().comboBarCounter = 60;
				comboHitCounter = 0;
			}
			player1.GetComponent<player1>().hitSoundTrig = true;
			hitCounter += Time.deltaTime * 60;
			// Gray for roughly four sixtieths of a second. Then one points pickup is spawned at
			// half scale, within ±1 unit sideways and 1 unit below, and the flash ends.
			if(hitCounter<4){
				GetComponent<SpriteRenderer>().color = new Color(0.7f,0.7f,0.7f);
			}else{
				Rigidbody dropPointsInstance = Instantiate(dropPoints, transform.position + Vector3.right*Random.Range(-1.0f,1.0f)+ Vector3.down*1, transform.rotation);
				dropPointsInstance.transform.localScale = new Vector3(1,1,1)*0.5f;
				GetComponent<SpriteRenderer>().color = Color.white;
				hitCounter = 0;
				hit = false;
			}
		}else{
			GetComponent<SpriteRenderer>().color = Color.white;
		}


		///laugh////
		if(laugh){
			// Alternates `scream` on for 10 and off for 9 counter units out of every 19, switching
			// to the scream sprite.
			if(counter % 19 < 10){
				scream = true;
			}else{
				scream = false;
			}
		}

		///shooter rotation////
		if(rotation01){
			// Spin accumulates per fixed step, not per second, so `speedRotation` is degrees per
			// step.
			rotationZ01 += speedRotation01;
		}else{
			rotationZ01 = 0;
		}
		if(rotation02){
			rotationZ02 += speedRotation02;
		}else{
			rotationZ02 = 0;
		}
		// Vector2.Angle is unsigned (0–180), so the sign from whether the player is below or above
		// turns it into a signed angle toward the player.
		Vector2 playerDirectionN = player1.transform.position - transform.position;
		float sign;
		if(player1.transform.position.y < transform.position.y){
			sign = -1.0f;
		}else{
			sign = 1.0f;
		} 
		// Adding 90 makes the emitter's local down, which is the bullet direction, point at the
		// player. Spin and zigzag are then added on top.
		shooter01.transform.localEulerAngles = new Vector3(shooter01.transform.rotation.x, shooter01.transform.rotation.y, 90+Vector2.Angle(Vector2.right,playerDirectionN)*sign + rotationZ01 + zigzagApply01);
		shooter02.transform.localEulerAngles = new Vector3(shooter02.transform.rotation.x, shooter02.transform.rotation.y, 90+Vector2.Angle(Vector2.right,playerDirectionN)*sign + rotationZ02 + zigzagApply02);

		if(dead==false){
			// `counter` advances only while the anchor is less than 2 units above `movePoint`.
			distanceToBoss = bossPoint01.transform.position.y - movePoint.transform.position.y;
			if(distanceToBoss<2){
				
				counter+=Time.deltaTime*60;

				if(counter>120 && counter<200){
					// Eases `life` 15% per step toward full while fading the sprite from black to
					// white by the same ratio.
					life = Mathf.Lerp(life, lifeDuration, 0.15f);
					GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.white, life / lifeDuration);
				}

				if(counter>120){
					// Bar width is the remaining fraction of `lifeDuration`, shown once the
					// fill-up begins.
					healthBar.GetComponent<RectTransform>().localScale = new Vector3(life/lifeDuration,1,2);
				}
			}
				
			// Plays the intro clip once `counter` enters this narrow window, stopping any looping
			// audio first.
			if(counter>50 && counter<52){
				audio.loop = false;
				audio.Stop();
				audio.PlayOneShot(bossIntro, 1f);		
			}

			// Wrapping to 201 skips the intro and fill-up and restarts the phase cycle with damage
			// still enabled.
			if(counter>2200){
				counter = 201;
			}
		}

		if(dead){
			player1.GetComponent<player1>().deadBoss = true;
			// Holding `counter` near zero keeps the fallback phase active and makes
			// OnTriggerEnter2D ignore further hits.
			counter = 0;
			counter+=Time.deltaTime*60;
			zigzagMoveX = false;
			zigzagMoveY = false;
			kamikaze = false;
			guard = false;
			scream = true;
			deadCounter++;
			// `deadCounter` counts steps, not time, so the sprite is black for 2 of every 8 steps.
			if(deadCounter%8 > 1){
				GetComponent<SpriteRenderer>().color = Color.white;
			}else{
				GetComponent<SpriteRenderer>().color = Color.black;
			}
			// For the first 100 death steps, the health bar collapses to zero height and the boss
			// collider is disabled. The boss also drifts toward the player with random shaking.
			if(deadCounter<100){
				laugh = true;
				healthBar.GetComponent<RectTransform>().localScale = new Vector2(life/300,0);
				// Looks up the boss tag again rather than using this object, so it disables the
				// collider on whichever object carries that tag.
				GameObject.FindGameObjectWithTag("boss").GetComponent<BoxCollider2D>().enabled = false;
				transform.position = new Vector3(Mathf.Lerp(transform.position.x,player1.transform.position.x,0.02f) + Random.Range(-0.1f,0.1f), Mathf.Lerp(transform.position.y,bossPoint01.transform.position.y,0.02f) + Random.Range(-0.1f,0.1f), bossPoint01.transform.position.z*Random.Range(-0.1f,0.1f));
			}

			if(deadCounter>49 && deadCounter<100){
				if(deadCounter==50){
					// Fires only on step 50, spawning 400 half-scale explosion particles at once.
					for (int i = 0; i< 400; i++) {
						Rigidbody boom = Instantiate(finalExplosionParticle, transform.position, transform.rotation);
						boom.transform.localScale = new Vector3(1,1,1)*0.5f;
					}
				}
				// From step 50 to 99 the camera shakes and the boss is hidden.
				camera.GetComponent<camera>().bossShake = true;
				GetComponent<Renderer>().enabled = false;

				// A bomb effect is spawned every fifth step within ±1.5 units.
				if(deadCounter%5 < 1){
					Instantiate(bomba, transform.position + new Vector3(Random.Range(-1.5f,1.5f),Random.Range(-1.5f,1.5f),transform.position.z), transform.rotation);
				}
			}
		}
	}
}
