/*
 * Runs a scripted boss fight in Unity that fires two bullet spreads at Player1 and moves, flashes
 * and dies over a looping timeline. FixedUpdate does all of the work on one shared counter. The
 * counter picks the attack phase, fills the health bar during the intro and gates damage. Each
 * phase writes its movement and shooter settings into fields, and the firing, movement and aiming
 * code later in the same step reads them. OnTriggerEnter2D only lowers life and raises the hit
 * flag; FixedUpdate turns that flag into flashing, combo counting and point drops, and turns life
 * at or below zero into the death sequence.
 */
using UnityEngine;
using UnityEngine.UI;


public class boss03 : MonoBehaviour {
    AudioSource audio;
    Animator animator;
    public AudioClip bossIntro;
    public AudioClip bossAttack01;
    public AudioClip bossAttack02;
    public AudioClip bossAttack03;
    public AudioClip bossPause01;
    public AudioClip bossPause02;
    public AudioClip bossDamage;

    /// <summary>
    /// These missile settings, bulletRate and bulletSpeed2 are not read anywhere in this class.
    /// </summary>
    public int missileDuration01 = 150;
    public float missileSpeed01 = 50f;
    public float missileMass01 = .5f;
    public float missileDrag01 = 2f;

    public int bulletRate = 5;
    public float bulletSpeed2 = 3.5f;

    public GameObject player1; 
    GameObject movePoint;
    GameObject camera;
    public GameObject bossPoint01;

    public GameObject handL;
    public GameObject handR;
   
    public GameObject shooter01;
    public GameObject shooter02;
    public GameObject healthBar;
    public GameObject enemy;
    public Text text;
    /// <summary>
    /// Most of the fields from color to kamikazeSpeed are rewritten by every phase branch in
    /// FixedUpdate. Of them, only laugh, tremble, the zigzag move values and kamikaze affect what
    /// happens later in the step.
    /// </summary>
    int color;
    bool laugh;
    float distanceToBoss;
    float life = 1.0f;
    bool guard;
    bool tremble;
    float trembleAmount;
    bool zigzagMoveX;
    float zigzagMoveSpeedX;
    float zigzagMoveAmountX;
    bool zigzagMoveY;
    float zigzagMoveSpeedY;
    float zigzagMoveAmountY;
    bool kamikaze;
    float kamikazeSpeed;

    //shoter01
    int shoterColor01;
    bool intermitent01;
    float intermitentSpeed01;
    int num01;
    float size01;
    float centreDistance01;
    float sourceDistance01;
    float separation01;
    float bulletSpeed01;
    int bulletRate01;
    bool rotation01;
    float speedRotation01;
    bool zigzagShoot01;
    float zigzagApply01;
    float zigzagShootSpeed01;
    float zigzagShootAmount01;
    float rotationZ01;

    /// <summary>
    /// Advances in sixtieths of a second, and resets to 0 when a volley fires.
    /// </summary>
    float bulletCounter01;
    

    //shoter02
    int shoterColor02;
    bool intermitent02;
    float intermitentSpeed02;
    int num02;
    float size02;
    float centreDistance02;
    float sourceDistance02;
    float separation02;
    float bulletSpeed02;
    int bulletRate02;
    bool rotation02;
    float speedRotation02;
    bool zigzagShoot02;
    float zigzagApply02;
    float zigzagShootSpeed02;
    float zigzagShootAmount02;
    float rotationZ02;
 
    float bulletCounter02;





    public float handLVelY;
    public float handRVelY;

    public Rigidbody2D missile;

    public Rigidbody2D projectile1;
    public Rigidbody2D projectile2;
    public Rigidbody2D bomba;
    public Rigidbody2D explosion;
    public Rigidbody dropPoints;
    public Rigidbody finalExplosionParticle;
  
    /// <summary>
    /// Master timeline in sixtieths of a second. It advances only while alive and while bossPoint01
    /// is less than 2 units above movePoint. It wraps from above 2500 back to 201, so the intro is
    /// played once and the attack phases loop.
    /// </summary>
    public float counter;
    float deadCounter;
 
    /// <summary>
    /// Full life value; Start sets it to 4000, and both the health bar scale and the fade-in use
    /// life divided by it.
    /// </summary>
    float lifeDuration;
    public bool dead;
    bool hit;
    float hitCounter;
    /// <summary>
    /// Counts separate hits; the 20th gives the player a combo bar refill.
    /// </summary>
    int comboHitCounter;

    /// <summary>
    /// True shows the scream sprite instead of the facing sprites. It is also flipped by the laugh
    /// cycle and by the later phases.
    /// </summary>
    public bool scream;


    int playerPos;

	public Sprite bossC01;
	public Sprite bossL01;
	public Sprite bossR01;
	public Sprite bossScream01;

    

    void Awake()
    {

    }

    void Start () {
        // life starts at 1 and is only raised toward this value during the intro fill, so damage
        // before then would be taken from a nearly empty bar.
        lifeDuration = 4000;
        player1 = GameObject.Find("Player1");
        bossPoint01 = GameObject.FindGameObjectWithTag("boss");
        shooter01 = GameObject.Find("bossShooter01");
        shooter02 = GameObject.Find("bossShooter02");
        movePoint = GameObject.Find("movePoint");
        camera = GameObject.Find("Main Camera");
        healthBar = GameObject.Find("Canvas/healthBar");
        text = GameObject.Find("Canvas/gameOver").GetComponent<Text>();
        
        audio = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();


        // The boss starts black and fades to white as life fills during the intro.
        GetComponent<SpriteRenderer>().color = Color.black;
        
	}
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Damage only counts after the intro fill ends at counter 200. During death the counter is
        // held near zero, so hits are ignored from then on.
        if (counter > 200)
        {
            //when boss hit by player's weapons
            if (coll.gameObject.tag == "myBullet01")
            {
                life--;
                hit = true;
               
            }
            
            //when boss hit by enemy's weapons
            if (coll.gameObject.tag == "rejectedBullet")
            {
                hit = true;
                life += -2;
            }

            if (coll.gameObject.tag == "bomb")
            {
                // A bomb costs twenty times a player bullet, and it restarts the audio with the
                // damage clip.
                life -= 20;
                hit = true;

                audio.Stop();
                audio.PlayOneShot(bossDamage, .3f);
            }
            

        }
        
    }

    
    void FixedUpdate()
    {
        // Only sets the flag; the death sequence runs near the end of this same step.
        if (life <= 0)
        {
            dead = true;
        }

        
        if (scream == false)
        {
            // A dead zone of 0.4 units either side keeps the centre sprite from flickering when
            // the player is almost directly below.
            if (player1.transform.position.x < transform.position.x - .4f)
            {
                playerPos = -1;
                GetComponent<SpriteRenderer>().sprite = bossL01;
            }
            else if (player1.transform.position.x > transform.position.x + .4f)
            {
                playerPos = 1;
                GetComponent<SpriteRenderer>().sprite = bossR01;
            }
            else
            {
                playerPos = 0;
                GetComponent<SpriteRenderer>().sprite = bossC01;
            }
        }
        else if (scream == true)
        {
            playerPos = 2;
            GetComponent<SpriteRenderer>().sprite = bossScream01;
        }


        // Phases run by counter: 200–550, 650–1200, 1200–1550 and 1650–2300. The gaps and every
        // value outside them, including the intro below 200 and the death sequence, fall to the
        // default settings in the else branch.
        if (counter > 200 && counter < 550)
        {
            color = 0;
            laugh = true;
            guard = true;
            tremble = false;
            trembleAmount = 0.05f;
            zigzagMoveX = true;
            zigzagMoveSpeedX = 5;
            zigzagMoveAmountX = 16;
            zigzagMoveY = true;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;
            kamikaze = false;
            kamikazeSpeed =0.01f;

            shoterColor01 = 0;
            num01 = 0;
            size01 = 1.5f;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 0;
            bulletRate01 = 3;
            bulletSpeed01 = 10;
            rotation01 = false;
            speedRotation01 = 5;
            intermitent01 = true;
            intermitentSpeed01 = 10;
            zigzagShoot01 = true;
            zigzagShootSpeed01 = 10;
            zigzagShootAmount01 = 4;

            shoterColor02 = 1;
            // Five bullets spread 10 units below the shooter. With a negative speed they travel
            // opposite to where the shooter points.
            num02 = 5;
            size02 = 1.25f;
            centreDistance02 = 10;
            sourceDistance02 = 0;
            separation02 = 1f;
            bulletSpeed02 = -3f;
            bulletRate02 = 2;
            rotation02 = false;
            speedRotation02 = 0f;
            intermitent02 = false;
            intermitentSpeed02 = 80;
            zigzagShoot02 = false;
            zigzagShootSpeed02 = 3;
            zigzagShootAmount02 = 4;

        }

        else if (counter > 650 && counter < 1200)
        {
            color = 1;
            laugh = true;
            scream = true;
            guard = false;
            tremble = false;
            trembleAmount = 3f;
            zigzagMoveX = true;
            zigzagMoveSpeedX = 1;
            zigzagMoveAmountX = 20;
            zigzagMoveY = false;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;
            kamikaze = false;
            kamikazeSpeed = 0.005f;

            shoterColor01 = 1;
            // num01 is 5 here. Directions get x offsets of -2.5+i at separation 0.5, plus 0.25,
            // giving -1, -0.5, 0, 0.5 and 1, so the fan is symmetric around the aim line.
            num01 = 5;
            size01 = 1;
            centreDistance01 = 0.0f;
            sourceDistance01 = 0f;
            separation01 = 0.5f;
            bulletRate01 = 10;
            bulletSpeed01 = 6;
            rotation01 = false;
            speedRotation01 = 10;
            intermitent01 = false;
            intermitentSpeed01 = 40;
            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10;
            zigzagShootAmount01 = 14;

            shoterColor02 = 2;
            num02 = 0;
            size02 = 1f;
            centreDistance02 = 1f;
            sourceDistance02 = 0f;
            separation02 = 0f;
            bulletSpeed02 = 6f;
            bulletRate02 = 9;
            rotation02 = false;
            speedRotation02 = 10f;
            intermitent02 = false;
            intermitentSpeed02 = 30;
            zigzagShoot02 = true;
            zigzagShootSpeed02 = -1;
            zigzagShootAmount02 = 40;
        }

        else if (counter > 1200 && counter < 1550)
        {
            color = 2;
            laugh = true;

            guard = false;
            tremble = false;
            trembleAmount = 0.03f;
            zigzagMoveX = false;
            zigzagMoveSpeedX = 10;
            zigzagMoveAmountX = 16;
            zigzagMoveY = true;
            zigzagMoveSpeedY = 3;
            zigzagMoveAmountY = 20;
            kamikaze = false;
            kamikazeSpeed = 0.01f;

            shoterColor01 = 0;
            num01 = 0;
            size01 = 3;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 1;
            bulletRate01 = 10;
            bulletSpeed01 = 4;
            rotation01 = false;
            speedRotation01 = 0;
            intermitent01 = false;
            intermitentSpeed01 = 40;
            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10;
            zigzagShootAmount01 = 14;

            shoterColor02 = 2;
            num02 = 11;
            size02 = 1.25f;
            centreDistance02 = 4;
            sourceDistance02 = 4;
            separation02 = .5f;
            bulletSpeed02 = 2f;
            bulletRate02 = 8;
            rotation02 = false;
            speedRotation02 = 20f;
            intermitent02 = false;
            intermitentSpeed02 = 20;
            zigzagShoot02 = true;
            zigzagShootSpeed02 = 3;
            zigzagShootAmount02 = 100;
        }

        else if (counter > 1650 && counter < 2300)
        {
            // The phase-4 settings are kept until counter passes 2300. The default settings then
            // run until the wrap above 2500 resets counter to 201.
            color = 0;
            laugh = true;

            guard = true;
            tremble = false;
            trembleAmount = 0.03f;
            zigzagMoveX = true;
            zigzagMoveSpeedX = 10;
            zigzagMoveAmountX = 16;
            zigzagMoveY = false;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;
            kamikaze = false;
            kamikazeSpeed = 0.009f;

            shoterColor01 = 0;
            num01 = 1;
            size01 = 2.5f;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 0;
            bulletRate01 = 5;
            bulletSpeed01 = 6;
            rotation01 = false;
            speedRotation01 = 0;
            intermitent01 = true;
            intermitentSpeed01 = 80;
            zigzagShoot01 = false;
            zigzagShootSpeed01 = 20;
            zigzagShootAmount01 = 20;

            shoterColor02 = 1;
            num02 = 4;
            size02 = 1.2f;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = .8f;
            bulletSpeed02 = 8f;
            bulletRate02 = 3;
            rotation02 = false;
            speedRotation02 = 8f;
            intermitent02 = true;
            intermitentSpeed02 = 30;
            zigzagShoot02 = true;
            zigzagShootSpeed02 = 1;
            zigzagShootAmount02 = 7;
        }

        else
        {
            // Leaves both colour fields unchanged, so the shooters keep the colours of the last
            // phase.
            laugh = false;
            scream = false;

            guard = true;
            tremble = false;
            trembleAmount = 0.03f;
            zigzagMoveX = false;
            zigzagMoveSpeedX = 10;
            zigzagMoveAmountX = 16;
            zigzagMoveY = false;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;
            kamikaze = false;
            kamikazeSpeed = 0.01f;

            num01 = 0;
            size01 = 1f;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 1;
            bulletRate01 = 6;
            bulletSpeed01 = .5f;
            rotation01 = false;
            speedRotation01 = 0;
            intermitent01 = true;
            intermitentSpeed01 = 40;
            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10;
            zigzagShootAmount01 = 4;

            
            num02 = 0;
            size02 = 1f;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = 4;
            bulletSpeed02 = 1.5f;
            bulletRate02 = 3;
            rotation02 = false;
            speedRotation02 = 0f;
            intermitent02 = true;
            intermitentSpeed02 = 80;
            zigzagShoot02 = true;
            zigzagShootSpeed02 = 3f;
            zigzagShootAmount02 = 4;
            
            

        }


        // In boss mode, bossPoint01 eases 5% per step toward 2.3 units above movePoint, and the
        // vertical lerp below follows bossPoint01.
        if (GameObject.Find("Main Camera").GetComponent<camera>().bossMode == true)
        {
            bossPoint01.transform.position = new Vector3(bossPoint01.transform.position.x, Mathf.Lerp(bossPoint01.transform.position.y, movePoint.transform.position.y + 2.3f, 0.05f), bossPoint01.transform.position.z);

        }




        //////////////////// attacks & shots //////////////////// 

        if (dead == false)
        {
            // Fires a full volley once the counter reaches the phase's rate. A num01 of 0 makes
            // the loop fire nothing, so that shooter is silent.
            if (bulletCounter01 >= bulletRate01)
            {

                bulletCounter01 = 0;
                for (float i = 0; i < num01; i++)
                {


                    Rigidbody2D bullet;
                    // Spawn points are spread sideways by (-num/2 + i) * sourceDistance. For
                    // example, num 5 at distance 4 gives offsets -10, -6, -2, 2 and 6.
                    bullet = Instantiate(projectile1, shooter01.transform.position + Vector3.down * centreDistance01 + new Vector3((-num01 / 2f + i) * sourceDistance01, 0, 0), transform.rotation * Quaternion.Euler(0, 0, 180));
                    // The shooter's local down, tilted sideways by the fan offset, is clamped to
                    // length 1 and then scaled by the speed. The unrotated vector (x,-1) is never
                    // shorter than 1, so every bullet in the fan moves at exactly bulletSpeed01.
                    bullet.velocity = Vector3.ClampMagnitude(shooter01.transform.TransformDirection(Vector3.down + new Vector3((-num01 / 2f + i) * separation01 + separation01 / 2, 0, 0)), 1) * bulletSpeed01;
                    bullet.transform.localScale = new Vector3(1, 1, 1) * size01;
                }

            }


            // Same volley logic as shooter 1, using the phase's shooter-2 settings.
            if (bulletCounter02 >= bulletRate02)
            {
                bulletCounter02 = 0;
                for (float i = 0; i < num02; i++)
                {
                    

                    Rigidbody2D bullet;
                    bullet = Instantiate(projectile2, shooter02.transform.position + Vector3.down * centreDistance02 + new Vector3((-num02 / 2f + i) * sourceDistance02, 0, 0), transform.rotation * Quaternion.Euler(0, 0, 180));
                    bullet.velocity = Vector3.ClampMagnitude(shooter02.transform.TransformDirection(Vector3.down + new Vector3((-num02 / 2f + i) * separation02 + separation02 / 2, 0, 0)), 1) * bulletSpeed02;
                    bullet.transform.localScale = new Vector3(1, 1, 1) * size02;
                }
            }
        }

        // The white reset comes before the hit, fade-in and death colour code, so any of those can
        // override it later in the same step.
        GetComponent<SpriteRenderer>().color = Color.white;
        if (intermitent01 == true)
        {
            // With intermittent fire, the volley timer only advances in the second half of each
            // cycle. For example, with intermitentSpeed 80 it runs while counter mod 80 is above
            // 40, so the shooter fires in bursts.
            if (counter % intermitentSpeed01 > intermitentSpeed01 / 2)
            {
                bulletCounter01 += Time.deltaTime * 60;
            
            }
        }
        else
        {
            bulletCounter01 += Time.deltaTime * 60;
           
        }

        if (zigzagShoot01 == true)
        {
            // Sways the aim by up to zigzagShootAmount degrees, because it is added to the shooter
            // angle further down.
            zigzagApply01 = Mathf.Sin(Time.time * zigzagShootSpeed01) * zigzagShootAmount01;
        }
        else
        {
            zigzagApply01 = 0;
        }

        if (intermitent02 == true)
        {
            if (counter % intermitentSpeed02 > intermitentSpeed02 / 2)
            {
                bulletCounter02 += Time.deltaTime * 60;
               
            }
        }
        else
        {
            bulletCounter02 += Time.deltaTime * 60;
          
        }

        if (zigzagShoot02 == true)
        {
            zigzagApply02 = Mathf.Sin(Time.time * zigzagShootSpeed02) * zigzagShootAmount02;
        }
        else
        {
            zigzagApply02 = 0;
        }

        //////////////////// posiciones x,y ////////////////////

        if (zigzagMoveX == true)
        {transform.position = new Vector3(transform.position.x + Mathf.Sin(Time.time * zigzagMoveSpeedX) * (zigzagMoveAmountX/100), transform.position.y, transform.position.z); }
        else { transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x, 0.05f), transform.position.y, transform.position.z); }

        // The sine offset is added again every step, so it adds up over time. The lerp toward
        // movePoint and bossPoint01 that follows then pulls part of it back.
        if (zigzagMoveY == true) {
            transform.position = new Vector3(transform.position.x, transform.position.y + Mathf.Sin(Time.time * zigzagMoveSpeedY) * (zigzagMoveAmountY/100), transform.position.z); }
        else { transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, transform.position.y, 0.05f), transform.position.z); }

        // Kamikaze chases the player at kamikazeSpeed. Otherwise the boss eases 5% per step toward
        // movePoint's x and bossPoint01's y.
        if (kamikaze == true)
        {   transform.position = new Vector3(Mathf.Lerp(transform.position.x, player1.transform.position.x, kamikazeSpeed), 
                                             Mathf.Lerp(transform.position.y, player1.transform.position.y, kamikazeSpeed), transform.position.z);}
        else
        { transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x, 0.05f),
                                              Mathf.Lerp(transform.position.y, bossPoint01.transform.position.y, 0.05f), transform.position.z); }

        if(tremble == true)
        {
            transform.position = new Vector3(transform.position.x + Random.Range(-trembleAmount, trembleAmount), transform.position.y + Random.Range(-trembleAmount, trembleAmount), transform.position.z);
        }

        if (hit == true)
        {
            // hitCounter is 0 only on the first step of a hit. Hits that land while a flash is
            // still running set the same flag and are not counted again.
            if (hitCounter == 0) comboHitCounter++;
            if (comboHitCounter == 20)
            {
                player1.GetComponent<player1>().comboBarCounter = 60;
                comboHitCounter = 0;
            }
            player1.GetComponent<player1>().hitSoundTrig = true;
            // Holds a grey flash for 4 sixtieths of a second. After that it drops one point
            // particle below the boss at a random x and clears the hit.
            hitCounter += Time.deltaTime * 60;
            if (hitCounter < 4)
            {
                // This colour is overwritten by the fade-in and death code when those run later in
                // the same step.
                GetComponent<SpriteRenderer>().color = new Color(.7f,.7f,.7f);

            }
            else
            {
                Rigidbody newParticleDrop = Instantiate(dropPoints, transform.position + Vector3.right * Random.Range(-1f, 1f) + Vector3.down * 1f, transform.rotation);
                newParticleDrop.transform.localScale = new Vector3(1, 1, 1) * 0.5f;
                GetComponent<SpriteRenderer>().color = Color.white;
                hitCounter = 0;
                hit = false;
            }
        }
        else if (hit == false)
        {
            GetComponent<SpriteRenderer>().color = Color.white;
        }


        //laugh animation

        if (laugh == true)
        {
            // Laughing toggles scream for about 10 of every 19 counter units. The sprite check at
            // the top of the method shows the change on the next step.
            if (counter % 19 < 10)
            {
                scream = true;
            }
            else
            {
                scream = false;
            }
        }

        //rotations
        if (rotation01 == true)
        {
            rotationZ01 += speedRotation01;
        }
        else
        {
            rotationZ01 = 0;
        }

        if (rotation02 == true)
        {
            rotationZ02 += speedRotation02;
        }
        else
        {
            rotationZ02 = 0;
        }

        

        // Vector2.Angle gives an unsigned angle from 0 to 180, so the sign from the player's
        // height makes it a full signed direction.
        Vector2 dir = player1.transform.position - transform.position;
        float sign;
        if (player1.transform.position.y < transform.position.y)
        {
            sign = -1;
        }
        else
        {
            sign = 1;
        }




        // Adding 90 degrees makes the shooter's local down axis point along dir. Rotating (0,-1)
        // by 90+a gives (cos a, sin a), so the centre bullets aim at the player. This runs after
        // the volleys above, so a volley uses the previous step's aim.
        shooter01.transform.localEulerAngles = new Vector3(shooter01.transform.rotation.x, shooter01.transform.rotation.y, 90 + (Vector2.Angle(Vector2.right, dir) * sign) + rotationZ01 + zigzagApply01);
        shooter02.transform.localEulerAngles = new Vector3(shooter02.transform.rotation.x, shooter02.transform.rotation.y, 90 + (Vector2.Angle(Vector2.right, dir) * sign) + rotationZ02 + zigzagApply02);


        if (dead == false)
        {
            // The counter advances only while bossPoint01 is less than 2 units above movePoint.
            distanceToBoss = bossPoint01.transform.position.y - movePoint.transform.position.y;
            if (distanceToBoss < 2)
            {
			counter += Time.deltaTime*60;
			if(counter > 120 && counter <200)
			{
				// During 120–200, life moves 15% of the remaining gap toward 4000 each step, and
				// the sprite fades from black by the life fraction. This runs after the earlier
				// colour writes, so it decides the colour.
				life = Mathf.Lerp (life,lifeDuration,0.15f);
				GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.white, life/lifeDuration);
			}
				
			if(counter > 120)
			{
				// The bar's x scale is the fraction of life left; for example, life 2000 gives a
				// half-width bar.
				healthBar.GetComponent<RectTransform> ().localScale = new Vector3 (life/lifeDuration,1,2);
			}
                
            }

            if (counter > 0 && counter < 80)
            {
                text.text = "warning!";
            }

            // The window is only two counter units wide, which limits how many steps restart the
            // intro clip.
            if (counter > 50 && counter < 52)
            {
                audio.loop = false;
                audio.Stop();
                audio.PlayOneShot(bossIntro, 1.0f);
            }

            if (counter > 81 && counter < 84)
            {
                text.text = string.Empty;
            }

            if (counter > 2500)
            {
                // Skips back past the intro and fill so that the attack phases repeat.
                counter = 201;
            }
        }




        //DeadMode//
        if (dead == true)
        {
            player1.GetComponent<player1>().deadBoss = true;
            // Holds the counter just above zero. That keeps damage off and selects the default
            // phase branch, and the alive block no longer advances it.
            counter = 0;
            counter += Time.deltaTime * 60;
            zigzagMoveX = false;
            zigzagMoveY = false;
            kamikaze = false;
            guard = false;
            scream = true;

            // deadCounter is not scaled by time, so it counts fixed steps.
            deadCounter++;

            // Black for 2 of every 8 steps, which makes the sprite flicker.
            if (deadCounter % 8 > 1)
            {
                GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                GetComponent<SpriteRenderer>().color = Color.black;
            }

            if (deadCounter < 100)
            {
                laugh = true;

                // A y scale of 0 hides the health bar.
                healthBar.GetComponent<RectTransform>().localScale =  new Vector2(life / 300f, 0);
                GameObject.FindGameObjectWithTag("boss").GetComponent<BoxCollider2D>().enabled = false;
                // Drifts toward the player's x with random jitter. z is set to bossPoint01's z
                // times a random factor.
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, player1.transform.position.x, .02f) + Random.Range(-.1f, .1f),
                                                 Mathf.Lerp(transform.position.y, bossPoint01.transform.position.y, .02f) + Random.Range(-.1f, .1f),
                                                 bossPoint01.transform.position.z * Random.Range(-.1f, .1f));
            }

            if (deadCounter > 49 && deadCounter < 100)
            {
                // deadCounter goes up by exactly 1 each step, so the 400-particle burst happens
                // once.
                if (deadCounter == 50)
                {
                    for (int i = 0; i < 400; i++)
                    {
                        Rigidbody newParticle = Instantiate(finalExplosionParticle, transform.position, transform.rotation);
                        newParticle.transform.localScale = new Vector3(1, 1, 1)*.5f;
                    }
                }

               
                camera.GetComponent<camera>().bossShake = true;
                GetComponent<Renderer>().enabled = false;

                // Bombs spawn when deadCounter mod 5 is 0, at 50, 55 and so on up to 95, which
                // gives ten bombs around the boss.
                if (deadCounter % 5 < 1)
                {
                    Instantiate(bomba, transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.5f, 1.5f), transform.position.z), transform.rotation);
                }
            }
        }
    }
}
