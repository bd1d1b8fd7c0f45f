/*
 * Drives a configurable enemy that eases into place above movePoint, fires two independent guns in
 * spread volleys aimed at the player, and can drift aside, zigzag or dive at the player. On death
 * it adds score, drops items and spawns explosion effects. Update only removes it when the camera
 * enters boss mode. FixedUpdate handles everything else in a fixed order each physics step: hit
 * flash, sprite facing, removal far below, gun timers and volleys, movement, death, then gun
 * aiming. Counters grow by Time.deltaTime*60, so they count in sixtieths of a second.
 */
using UnityEngine;

public class enemy01 : MonoBehaviour {
	public float kamikazeSpeed = 0.05f;
	
	private Animator animator;
	public Sprite enemyC01;
	public Sprite enemyL01;
	public Sprite enemyR01;
	private GameObject player1;
	private GameObject movePoint;
	private GameObject camera;
	public GameObject shooter01;
	public GameObject shooter02;
	
	public float size01 = 10f;
	public bool shake;
	private float bulletCounter01;
	private float bulletCounter02;
	public float bulletSpeed01 = 3f;
	public int bulletRate01 = 5;
	public int num01 = 5;
	
	public float size02 = 10f;
	public float bulletSpeed02 = 3f;
	public int bulletRate02 = 5;
	public int num02 = 5;
	
	public int color;
	public int life;
	public bool containPowerUp;
	public bool containBomb;
	public float introTime;
	public float shootingStart;
	public float shootingEnd;
	public bool runAway;
	
	public bool zigzagMoveX;
	public float zigzagMoveSpeedX;
	public float zigzagMoveAmountX;
	
	public bool zigzagMoveY;
	public float zigzagMoveSpeedY;
	public float zigzagMoveAmountY;
	
	public bool kamikaze;
	
	public bool straightShot;
	
	public bool rotation01;
	public float speedRotation01;
	public float sourceDistance01;
	public float centreDistance01;
	public float separation01;
	public bool intermitent01;
	public float intermitentSpeed01;
	public bool zigzagShoot01;
	public float zigzagShootAmount01;
	public float zigzagShootSpeed01;
	
	public bool rotation02;
	public float speedRotation02;
	public float sourceDistance02;
	public float centreDistance02;
	public float separation02;
	public bool intermitent02;
	public float intermitentSpeed02;
	public bool zigzagShoot02;
	public float zigzagShootAmount02;
	public float zigzagShootSpeed02;
	
	private float zigzagApply01;
	private float zigzagApply02;
	
	
	private float randomPos;
	private float counter;
	private bool hit;
	private float hitCounter;
	private float rotationZ01;
	private float rotationZ02;
	private float time;
	public Rigidbody finalExplosionParticle;
	public Rigidbody2D missile;
	public Rigidbody2D projectile1;
	public Rigidbody2D projectile2;
	public Rigidbody2D dropPowerUp;
	public Rigidbody2D dropBomb;
	public Rigidbody2D dropPoints;
	public Rigidbody2D explosion;
	public Rigidbody2D point;
	private Rigidbody2D clone;
	private Rigidbody2D clone01;
	public Rigidbody2D fireburn;
	
	public AudioClip hitSound;
	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		// randomPos in [-1, 1] shifts the intro resting height, so the enemy settles 1 to 3 units
		// above movePoint.
		randomPos = Random.Range (-1.0f, 1.0f);
		animator = GetComponent<Animator>();
		// The scene must hold objects named Main Camera, Player1 and movePoint, because every
		// later step reads them.
		camera = GameObject.Find("Main Camera");
		player1 = GameObject.Find("Player1");
		movePoint = GameObject.Find("movePoint");
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		// Damage per contact: a player bullet costs 1 life and a rejected bullet or shield costs
		// 10; only these two start the hit flash, while a bomb costs 50 and leaves debris.
		if (coll.gameObject.tag == "myBullet01")
		{
			
			hit = true ;
			life += -1;
		}
		if (coll.gameObject.tag == "rejectedBullet" || coll.gameObject.tag == "shield")
		{
			hit = true ;
			life += -10;
		}
		if (coll.gameObject.tag == "bomb")
		{
			
			for (int i=0; i<5; i++) {//cserepek decripitacioja
				Rigidbody finalParticle = Instantiate(finalExplosionParticle , transform.position, transform.rotation);
				finalParticle.transform.localScale = new Vector3(1, 1, 1) * (0.5f);
			}			
			life += -50;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// Boss mode removes the enemy at once with five debris particles and no score.
		if (camera.GetComponent<camera>().bossMode){	//letunink a kepernyobol ha bossmod kapcsolt
			for (int i=0; i<5; i++) {//cserepek decripitacioja
				Rigidbody finalParticle = Instantiate(finalExplosionParticle , transform.position, transform.rotation);
				finalParticle.transform.localScale = new Vector3(1, 1, 1) * (0.5f);
			}
			Destroy(gameObject);
		}
		
	}
	
	void FixedUpdate () {
		
		if(hit == true)
		{	player1.GetComponent<player1>().hitSoundTrig = true ;
			// Flash timing in sixtieths of a second: grey below 4, white from 4, and at 5 the
			// flash ends and resets; a new hit during the flash does not restart the count.
			hitCounter+=Time.deltaTime*60;
			if(hitCounter <4) GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
			else
			{
				GetComponent<SpriteRenderer>().color = Color.white;
			}

			if(hitCounter>=5)
			{
				hitCounter=0;
				hit=false;
			}
		}
		//NORMAL COLOR
		else
		{
			GetComponent<SpriteRenderer>().color = Color.white ;
		}
		// This is positive while the enemy is above movePoint, and all firing and movement below
		// run only while it is less than 4 units above.
		float distance = transform.position.y - movePoint.transform.position.y;
		// The sprite faces the player with a 2-unit dead zone: more than 1 unit left of the player
		// uses enemyR01, more than 1 right uses enemyL01, and otherwise enemyC01.
		if(transform.position.x < player1.transform.position.x - 1){
			GetComponent<SpriteRenderer>().sprite = enemyR01;
		}
		else{
			if(transform.position.x > player1.transform.position.x + 1){
				GetComponent<SpriteRenderer>().sprite = enemyL01;
			}
			else{
					GetComponent<SpriteRenderer>().sprite = enemyC01;
			}
		}

		
	
		
		// Destroy takes effect after this frame, so the rest of this step still runs.
		if (transform.position.y < movePoint.transform.position.y -8){
			Destroy(gameObject);
			}	
		if(distance < 4){
			
			
			// counter starts only once the enemy is in the band, so introTime, shootingStart and
			// shootingEnd are measured from entering it.
			counter += Time.deltaTime*60;			
			
			// Intermittent fire advances the gun timer only in the second half of each cycle; for
			// example, intermitentSpeed01 = 60 counts only while counter % 60 is above 30, giving
			// bursts and pauses of about half a second each.
			if(intermitent01){
				if(counter % intermitentSpeed01 > intermitentSpeed01/2){
					bulletCounter01 += Time.deltaTime*60;
				}
			}
			else{
				bulletCounter01 += Time.deltaTime*60;
			}
			
			if(zigzagShoot01){
				zigzagApply01 = Mathf.Sin(Time.time * zigzagShootSpeed01) * zigzagShootAmount01;
			}
			else{
				zigzagApply01 = 0;
			}
			
			
			
			if(intermitent02){
				if(counter % intermitentSpeed02 > intermitentSpeed02/2){
					bulletCounter02 += Time.deltaTime*60;
				}
			}
			else{
				bulletCounter02 += Time.deltaTime*60;
			}
			
			if(zigzagShoot02){
				zigzagApply02 = Mathf.Sin(Time.time * zigzagShootSpeed02) * zigzagShootAmount02;
			}
			else{
				zigzagApply02 = 0;
			}
			
			
			// Volleys fire only strictly inside this window, but the gun timers keep counting
			// outside it, so the first volley can come as soon as the window opens.
			if(counter > shootingStart && counter < shootingEnd){
				//Gun01
		if(bulletCounter01 >= bulletRate01){
				//AIM01
				bulletCounter01 = 0f;
				// -num01/2 uses integer division, so num01 = 5 gives offsets -2..2;
				// sourceDistance01 spaces the spawn points sideways, and separation01 tilts each
				// bullet by the same offset.
				for (int i=0; i<num01; i++) {
				// When a missile prefab is assigned, it replaces projectile1 for gun 1.
				if (missile) {
					clone = Instantiate(missile, shooter01.transform.position + Vector3.down * centreDistance01 + new Vector3((-num01/2 + i)*sourceDistance01, 0, 0), transform.rotation * Quaternion.Euler(0,0,0) );  //missle exist, so we fire missles
					// Down plus a sideways term always has length of at least 1, so the clamp
					// yields a unit vector and every bullet, centre or edge, moves at exactly
					// bulletSpeed01.
					clone.velocity = Vector3.ClampMagnitude(shooter01.transform.TransformDirection(Vector3.down + new Vector3((-num01/2 + i)*separation01, 0, 0)), 1) * bulletSpeed01;		    
	       clone.transform.localScale = new Vector3(1,1,1) * size01;
				}
				else {
					clone = Instantiate(projectile1, shooter01.transform.position + Vector3.down * centreDistance01 + new Vector3((-num01/2 + i)*sourceDistance01, 0, 0) , transform.rotation * Quaternion.Euler(0,0,0)); //instantiates a missile
					clone.velocity = Vector3.ClampMagnitude(shooter01.transform.TransformDirection(Vector3.down + new Vector3((-num01/2 + i)*separation01, 0, 0)), 1) * bulletSpeed01;
	       clone.transform.localScale = new Vector3(1,1,1) * size01;
				}
				}
		}
		
		
		
		//Gun02		
		if(bulletCounter02 >= bulletRate02){
				//AIM02
				bulletCounter02 = 0f;
				for (int i=0; i<num02; i++) {
					// Gun 2 always fires projectile2, turned 180 degrees about Z.
					clone01 = Instantiate(projectile2, shooter02.transform.position + Vector3.down * centreDistance02 + new Vector3((-num02/2 + i)*sourceDistance02, 0, 0),transform.rotation * Quaternion.Euler(0,0,180));
					clone01.velocity = Vector3.ClampMagnitude(shooter02.transform.TransformDirection(Vector3.down + new Vector3((-num02/2 + i)*separation02, 0, 0)), 1) * bulletSpeed02;
					clone01.transform.localScale = new Vector3(1,1,1) * size02;
					
				}
		}
			}
		
		// Intro: y closes 9% of the gap per step toward movePoint.y + 2 + randomPos, and x is
		// untouched.
		if(counter < introTime ){
			transform.position = new Vector3(transform.position.x,Mathf.Lerp(transform.position.y,movePoint.transform.position.y + 2 + randomPos,0.09f),transform.position.z);//felduleg belep
		}
		
		else{
							// runAway eases x toward 2.5 units past movePoint on whichever side
							// the enemy is already on, closing 2% of the gap per step.
							if(runAway){
								if (transform.position.x < movePoint.transform.position.x){
				
									transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x - 2.5f, 0.02f),Mathf.Lerp(transform.position.y,transform.position.y,0.05f),transform.position.z);
				
							}
								else{
								transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x + 2.5f, 0.02f),Mathf.Lerp(transform.position.y,transform.position.y,0.05f),transform.position.z);
							}
							}
							
							// time starts after the intro, so zigzag motion begins at phase zero.
							time += Time.deltaTime;
							
							// Each step adds sin(time*speed)*amount/100; for example, an amount of
							// 5 moves the enemy at most 0.05 units per step.
							if(zigzagMoveX){transform.position = new Vector3(transform.position.x + Mathf.Sin(time * zigzagMoveSpeedX) * (zigzagMoveAmountX/100),transform.position.y,transform.position.z);}
							if(zigzagMoveY){transform.position = new Vector3(transform.position.x,transform.position.y + Mathf.Sin(time * zigzagMoveSpeedY)* (zigzagMoveAmountY/100),transform.position.z);}
							
							// The dive eases x by kamikazeSpeed and y by 2% per step toward the
							// player; once the enemy is lower than the player, the flag is cleared
							// for good.
							if(kamikaze){
								transform.position = new Vector3(Mathf.Lerp(transform.position.x,player1.transform.position.x,kamikazeSpeed),Mathf.Lerp(transform.position.y,player1.transform.position.y,0.02f),transform.position.z);//ra felülre
							}
							if(transform.position.y < player1.transform.position.y){
								kamikaze = false;}
						}
		
			
		}
		
		// Death sets comboBarCounter to 60, adds 1000 score, spawns the optional drops, then adds
		// an explosion at a random scale from 0 to 5 and five half-size debris particles.
		if (life <= 0) {
			
						
		//Result
		player1.GetComponent<player1>().comboBarCounter = 60;	
		player1.GetComponent<player1>().score += 1000;
			
			if (containPowerUp){
				clone = Instantiate(dropPowerUp, transform.position, transform.rotation);
			}
			
			if (containBomb){
				clone = Instantiate(dropBomb, transform.position, transform.rotation);
			}
		
			
			clone = Instantiate(explosion , transform.position, transform.rotation); //robbanas animacio
			clone.transform.localScale = new Vector3(1, 1, 1) * Random.Range(0f, 5f);
			for (int i=0; i<5; i++) {//cserepek decripitacioja
				Rigidbody finalParticle = Instantiate(finalExplosionParticle , transform.position, transform.rotation);
				finalParticle.transform.localScale = new Vector3(1, 1, 1) * (0.5f);
			}
			Destroy(gameObject);
		}
		
	// This runs outside the firing band too, so the aim keeps wobbling there.
	if(zigzagShoot01){
		zigzagApply01 = Mathf.Sin(Time.time * zigzagShootSpeed01) * zigzagShootAmount01;
	}
	if(zigzagShoot02){
		zigzagApply02 = Mathf.Sin(Time.time * zigzagShootSpeed02) * zigzagShootAmount02;
	}
	
	// The spin grows by speedRotation01 degrees per step without bound, and turning it off snaps
	// it back to zero.
	if(rotation01){
		rotationZ01 += speedRotation01;}
	else{
		rotationZ01 = 0;
	}
	
	if(rotation02){
		rotationZ02 += speedRotation02;}
	else{
		rotationZ02 = 0;
	}
		//agyu forgatasa
		Vector2 targetDir = player1.transform.position - transform.position;
		float signOrientation_wrtPlayer;
		// Vector2.Angle is unsigned (0 to 180), so it is negated when the player is below; adding
		// 90 points the shooter's local down, which the bullets follow, at the player. For
		// example, a player straight below gives 90 * -1 + 90 = 0.
		signOrientation_wrtPlayer = player1.transform.position.y < transform.position.y ? -1 : 1;
		shooter01.transform.localEulerAngles = new Vector3(shooter01.transform.rotation.x, shooter01.transform.rotation.y, 90 + Vector2.Angle(Vector2.right, targetDir)*signOrientation_wrtPlayer + rotationZ01 + zigzagApply01);
		// With straightShot, gun 2 ignores the player and uses only spin and wobble.
		if(straightShot == false){
		shooter02.transform.localEulerAngles = new Vector3(shooter02.transform.rotation.x, shooter02.transform.rotation.y, 90 + Vector2.Angle(Vector2.right, targetDir)*signOrientation_wrtPlayer + rotationZ02 + zigzagApply02);
		}
		else{
		shooter02.transform.localEulerAngles = new Vector3(shooter02.transform.rotation.x, shooter02.transform.rotation.y, rotationZ02 + zigzagApply02);
		}
	}
}
