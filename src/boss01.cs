/*
 * Runs a scripted boss fight from the physics step. A frame-scaled counter advances while the boss
 * is in position and picks one of several attack phases, and each phase rewrites the movement,
 * tint-related and two-emitter bullet-pattern settings. FixedUpdate then fires volleys from the
 * two shooter objects, aims them at the player with added spin and sine sway, eases the boss
 * toward its anchor points, and runs hit flashes that feed the player's combo and spawn point
 * drops. Trigger hits from player bullets, rejected bullets and bombs lower life, but only once
 * the counter is past 200. When life reaches zero the dead flag latches and each step plays a
 * death sequence of flicker, drift, particles and bombs, and signals the player and camera
 * components.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss01: MonoBehaviour
{
    /// <summary>
    /// Phase clock: it grows by Time.deltaTime * 60 per step, so with a 0.02 s fixed step each
    /// FixedUpdate adds 1.2. Phases, the intro text and sound, and the damage gate all compare
    /// against this value.
    /// </summary>
    public float counter;


    /// <summary>
    /// Full-health value: life is lerped toward it during the intro, and the health bar shows life
    /// / lifeDuration.
    /// </summary>
    private float lifeDuration;
    public bool dead;
    private bool hit;
    private float hitCounter;

    public bool scream;

    /// <summary>
    /// Set by the facing code to -1 when the player is left of the boss, 1 when right, 0 when
    /// centred and 2 while screaming.
    /// </summary>
    private int playerPos;



    public int missileDuration01 = 150;
    public float missileSpeed01 = 50;
    public float missileMass01 = 0.5f;
    public float missileDrag01 = 2;


    public int bulletRate = 5;
    public float bulletSpeed2 = 3.5f;



    private AudioSource audio;

    public AudioClip bossIntro;
    public AudioClip bossAttack01;
    public AudioClip bossAttack02;
    public AudioClip bossAttack03;
    public AudioClip bossPause01;
    public AudioClip bossPause02;
    public AudioClip bossDamage;


    public GameObject player1;
    private GameObject movePoint;
    private GameObject camera;
    public GameObject bossPoint01;
    /// <summary>
    /// Starts at 1, so the boss begins nearly empty and is filled during the intro. Reaching 0 or
    /// below sets dead.
    /// </summary>
    private float life = 1;
    public GameObject handL;
    public GameObject handR;
    public GameObject shooter01;
    public GameObject shooter02;

    public  GameObject healthBar;
    public GameObject enemy;
    public  Text text;

    private int color;


    private bool laugh;



    private float distanceToBoss;
    private bool guard;

    private  bool tremble;
    private float trembleAmount;


    private bool zigzagMoveX;
    private float zigzagMoveSpeedX;
    private float zigzagMoveAmountX;
    private bool zigzagMoveY;
    private float zigzagMoveSpeedY;
    private float zigzagMoveAmountY;


    private bool kamikaze;
    private float kamikazeSpeed;


    private int shoterColor01;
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

    /// <summary>
    /// Accumulated extra spin in degrees, added to the first shooter's aim each step and zeroed
    /// whenever rotation01 is off.
    /// </summary>
    private float rotationZ01;

    /// <summary>
    /// Collects frame-scaled time; once it reaches bulletRate01 a volley fires and it resets to 0.
    /// </summary>
    private float bulletCounter01;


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








    public float handLVelY;
    public float handRVelY;


    /// <summary>
    /// Counts raw FixedUpdate calls after death, not scaled by time, so the death timeline is
    /// measured in steps.
    /// </summary>
    private float deadCounter;





    public Rigidbody finalExplosionParticle;

    public Sprite bossC01;
    public Sprite bossL01;
    public Sprite bossR01;
    public Sprite bossScream01;

    public Rigidbody2D missile,projectile1, projectile2, explosion;
    public Rigidbody dropPoints;


    public Rigidbody2D bomba;

    /// <summary>
    /// Counts distinct hit flashes; reaching 20 rewards the player and starts over.
    /// </summary>
    private int comboHitCounter;

    void Awake()
    {

    }
  
    void Start()
    {


        lifeDuration = 4000;
        // References are resolved once here by name or tag. FixedUpdate dereferences them every
        // step, so each object must exist in the scene at Start.
        this.player1 = GameObject.Find("Player1");
        bossPoint01 = GameObject.FindGameObjectWithTag("boss");
        shooter01 = GameObject.Find("bossShooter01");
        shooter02 = GameObject.Find("bossShooter02");


        this.movePoint = GameObject.Find ("movePoint");
        this.camera = GameObject.Find ("Main Camera");
        healthBar = GameObject.Find ("Canvas/healthBar");
        text = GameObject.Find ("Canvas/gameOver").GetComponent<UnityEngine.UI.Text> ();
        audio = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        // Initial black tint; FixedUpdate repaints the colour every step.
        this.GetComponent<SpriteRenderer>().color = Color.black;



    }






    /// <summary>
    /// Damage is 1 for myBullet01, 2 for rejectedBullet, and 20 plus a damage sound for bomb. The
    /// counter &gt; 200 gate keeps the boss immune during the intro and during the death sequence,
    /// where the counter is held near 0.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {





        if (counter > 200)
        {

            if (coll.gameObject.tag == "myBullet01")
            {


                life--;
                hit = true;

            }

            if (coll.gameObject.tag == "rejectedBullet")
            {


                hit = true;
                life += -2;

            }
            if (coll.gameObject.tag == "bomb")
            {

                life -= 20;
                hit = true;
                // Stopping the source first keeps the damage cue from layering over whatever clip
                // the source is playing.
                audio.Stop();
                audio.PlayOneShot(bossDamage, 0.3f);

            }


        }


    }
    private Animator animator;
    void FixedUpdate()
    {




        // This is the only place that sets dead, and nothing clears it, so once life drops to 0
        // every later step runs the death branch.
        if (life <= 0)
        {

            dead = true;
        }

      
       

        // The sprite is chosen from the scream value left by the previous step, because the phase
        // blocks and the laugh toggle only set scream further down.
        if (!scream)
        {

         
         


            // A dead zone of 0.4 units on either side of the boss x gives the centre sprite when
            // the player is roughly underneath.
            if (this.player1.transform.position.x < transform.position.x - 0.4f)
            {

                playerPos = -1;
   

                GetComponent<SpriteRenderer>().sprite = bossL01;

            }
            else
            {

                if (this.player1.transform.position.x > transform.position.x + 0.4f)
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

        }
        else
        {
            playerPos = 2;
            GetComponent<SpriteRenderer>().sprite = bossScream01;

        }


        // The phase bounds are strict, so a counter up to 200, exactly 800, 1200 or 1600, or 2300
        // and above falls to the final else. Since the counter wraps from above 2400 back to 201,
        // the phases repeat in order after the first pass.
        if (counter > 200 && counter < 800)
        {

            color = 0;

            laugh = false;

            scream = true;

            guard = true;

            tremble = false;
            trembleAmount = 0.05f;
            zigzagMoveX = false;
            zigzagMoveSpeedX = 7;
            zigzagMoveAmountX = 20;
            zigzagMoveY = false;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;

            kamikaze = false;
            kamikazeSpeed = 0.010f;


            shoterColor01 = 0;

            // Four bullets per volley: the spread factor (-2 + i) * 1 + 0.5 gives -1.5, -0.5, 0.5
            // and 1.5 for i = 0..3.
            num01 = 4;
            size01 = 1;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 1;
            bulletRate01 = 3;
            bulletSpeed01 = 5;

            rotation01 = true;
            speedRotation01 = 10;

            // Fires only in the second half of each 10-unit counter cycle.
            intermitent01 = true;
            intermitentSpeed01 = 10;

            zigzagShoot01 = true;
            zigzagShootSpeed01 = 50;
            zigzagShootAmount01 = 10;

            shoterColor02 = 1;

            num02 = 1;
            size02 = 1;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = 0;
            bulletSpeed02 = 2;
            bulletRate02 = 7;

            rotation02 = true;
            speedRotation02 = 2;

            intermitent02 = false;
            intermitentSpeed02 = 80;

            zigzagShoot02 = true;
            zigzagShootSpeed02 = 3;
            // An amount of 0 makes the sway product 0 even though zigzagShoot02 is on.
            zigzagShootAmount02 = 0;



        }


        else if (counter > 800 && counter < 1200)
        {

            color = 1;

            laugh = false;

            scream = true;

            guard = false;

            tremble = false;
            trembleAmount = 3;
            zigzagMoveX = false;
            zigzagMoveSpeedX = 2;
            zigzagMoveAmountX = 10;
            zigzagMoveY = false;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;

            kamikaze = false;
            kamikazeSpeed = 0.005f;

            shoterColor01 = 1;

            num01 = 1;
            size01 = 1.5f;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 0;
            bulletRate01 = 2;
            bulletSpeed01 = 4;

            rotation01 = true;
            speedRotation01 = 50;

            intermitent01 = false;
            intermitentSpeed01 = 25;

            zigzagShoot01 = true;
            zigzagShootSpeed01 = 4;
            zigzagShootAmount01 = 60;

            shoterColor02 = 2;

            // With num02 at 0 the second shooter spawns nothing in this phase, though its counter
            // still reaches the rate and resets.
            num02 = 0;
            size02 = 1;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = 0;
            bulletSpeed02 = 2.5f;
            bulletRate02 = 2;

            rotation02 = false;
            speedRotation02 = 7.5f;

            intermitent02 = false;
            intermitentSpeed02 = 10;

            zigzagShoot02 = true;
            zigzagShootSpeed02 = 20;
            zigzagShootAmount02 = 10;


        }


        else if (counter > 1200 && counter < 1600)
        {

            color = 2;

            // This phase leaves scream to the laugh toggle below instead of setting it here.
            laugh = true;

            guard = false;

            tremble = false;
            trembleAmount = 0.03f;
            zigzagMoveX = false;
            zigzagMoveSpeedX = 10;
            zigzagMoveAmountX = 16;
            zigzagMoveY = false;
            zigzagMoveSpeedY = 15;
            zigzagMoveAmountY = 10;

            kamikaze = false;
            kamikazeSpeed = 0.010f;

            shoterColor01 = 0;

            num01 = 0;
            size01 = 1;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 0;
            bulletRate01 = 7;
            bulletSpeed01 = 5;

            rotation01 = false;
            speedRotation01 = 0;

            intermitent01 = true;
            intermitentSpeed01 = 40;

            zigzagShoot01 = true;
            zigzagShootSpeed01 = 10;
            zigzagShootAmount01 = 14;

            shoterColor02 = 2;

            num02 = 7;
            size02 = 1;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = 0.5f;
            bulletSpeed02 = 3;
            bulletRate02 = 6;

            rotation02 = false;
            speedRotation02 = 20;

            intermitent02 = false;
            intermitentSpeed02 = 80;

            zigzagShoot02 = true;
            zigzagShootSpeed02 = 5;
            zigzagShootAmount02 = 20;





        }

        else if (counter > 1600 && counter < 2300)
        {

            color = 0;

            laugh = false;

            scream = true;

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
            kamikazeSpeed = 0.009f;

            shoterColor01 = 0;

            num01 = 1;
            size01 = 1;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 0;
            bulletRate01 = 2;
            bulletSpeed01 = 3;

            rotation01 = true;
            // The negative speed spins the first emitter opposite to the second emitter's positive
            // speed.
            speedRotation01 = -40.4f;

            intermitent01 = false;
            intermitentSpeed01 = 100;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 20;
            zigzagShootAmount01 = 20;

            shoterColor02 = 1;

            num02 = 1;
            size02 = 1;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = 0;
            bulletSpeed02 = 5.5f;
            bulletRate02 = 2;

            rotation02 = true;
            speedRotation02 = 42.5f;

            intermitent02 = false;
            intermitentSpeed02 = 20;

            zigzagShoot02 = false;
            zigzagShootSpeed02 = 0.4f;
            zigzagShootAmount02 = 2;




        }
        else
        {




            // This fallback covers the intro, the exact phase bounds, the 2300–2400 tail and the
            // whole death sequence. It is the only branch that clears scream, and it leaves color
            // and both shooter colour values as they were last set.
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
            kamikazeSpeed = 0.010f;



            num01 = 0;
            size01 = 1;
            centreDistance01 = 0;
            sourceDistance01 = 0;
            separation01 = 1;
            bulletRate01 = 6;
            bulletSpeed01 = 0.5f;

            rotation01 = false;
            speedRotation01 = 0;

            intermitent01 = true;
            intermitentSpeed01 = 40;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10;
            zigzagShootAmount01 = 4;


            num02 = 0;
            size02 = 1;
            centreDistance02 = 0;
            sourceDistance02 = 0;
            separation02 = 4;
            bulletSpeed02 = 1.5f;
            bulletRate02 = 3;

            rotation02 = false;
            speedRotation02 = 0;

            intermitent02 = true;
            intermitentSpeed02 = 80;

            zigzagShoot02 = true;
            zigzagShootSpeed02 = 3;
            zigzagShootAmount02 = 4;

        }




        // Main Camera is looked up again every step. While its bossMode is on, bossPoint01 eases
        // 5% of the remaining gap per step toward 2.3 units above movePoint.
        if (GameObject.Find("Main Camera").GetComponent<camera>().bossMode)
        {
            bossPoint01.transform.position = new Vector3(bossPoint01.transform.position.x, Mathf.Lerp(bossPoint01.transform.position.y, this.movePoint.transform.position.y + 2.3f, 0.05f), bossPoint01.transform.position.z);            
        }


        // Volleys are fired only while alive; aiming and movement below still run after death.
        if (!dead)
        {

            if (bulletCounter01 >= bulletRate01)
            {


                // Resetting to 0 instead of subtracting drops any overshoot, so volleys are at
                // least bulletRate01 units apart.
                bulletCounter01 = 0;


                for (int i = 0; i < num01; i++)
                {



                    Rigidbody2D bulletInstance01;
                    // sourceDistance01 would spread the spawn points sideways, but every phase
                    // sets it to 0, so all bullets start at the shooter. The rotation is the
                    // boss's rotation turned 180 degrees about z.
                    bulletInstance01 = Instantiate(projectile1, shooter01.transform.position + Vector3.down * centreDistance01 + new Vector3 ((-num01 /2f + i) *sourceDistance01,0 ,0), transform.rotation * Quaternion.Euler(0,0,180));

                    // The direction is local down plus a sideways offset, turned into world space
                    // by the shooter. Its length is sqrt(1 + x²), which is at least 1, so clamping
                    // to 1 normalises it and every bullet moves at exactly bulletSpeed01. For
                    // example, an offset of 1.5 gives a length of about 1.80, which is scaled down
                    // to 1.
                    bulletInstance01.velocity = Vector3.ClampMagnitude(shooter01.transform.TransformDirection(Vector3.down + new Vector3((-num01 / 2f + i) * separation01 + separation01 / 2,0,0)), 1) * bulletSpeed01;

                    bulletInstance01.transform.localScale = new Vector3(1, 1, 1) * size01;
                }
            


            }

            if (bulletCounter02 >= bulletRate02)
            {


                bulletCounter02 = 0;


                for (int i = 0; i < num02; i++)
                {
                
                
                
                    Rigidbody2D bulletInstance02;
                    bulletInstance02 = Instantiate(projectile2, shooter02.transform.position + Vector3.down * centreDistance02 + new Vector3 ((-num02 /2f + i) * sourceDistance02 ,0 , 0), transform.rotation * Quaternion.Euler(0 , 0 , 180));

                   bulletInstance02.velocity = Vector3.ClampMagnitude(shooter02.transform.TransformDirection(Vector3.down + new Vector3((-num02 / 2f + i) * separation02 + separation02 / 2, 0, 0)), 1) *  bulletSpeed02;


                    bulletInstance02.transform.localScale = new Vector3(1, 1, 1) * size02;
                }
         
            }

        }


        // Resets the tint each step; the hit flash, intro fade and death flicker later in the
        // method override it when active.
        this.GetComponent<SpriteRenderer>().color = Color.white;

        if (intermitent01)
        {

            // Float modulus gating: time only accumulates when the counter sits in the upper half
            // of the cycle. For example, with a cycle of 40, a counter of 120 gives 0 and pauses,
            // while 150 gives 30, which is above 20, so the emitter charges.
            if (counter % intermitentSpeed01 > intermitentSpeed01 / 2)
            {
                bulletCounter01 += Time.deltaTime * 60;
            }
        }
        else
        {


            bulletCounter01 += Time.deltaTime * 60;
        }


        if (zigzagShoot01)
        {

            // Sway offset in degrees added to the aim angle. It is driven by Time.time, so it
            // keeps moving independently of the phase counter.
            zigzagApply01 = Mathf.Sin(Time.time * zigzagShootSpeed01) * zigzagShootAmount01;
        }
        else
        {

            zigzagApply01 = 0;
        }


        if (intermitent02)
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


        if (zigzagShoot02)
        {

            zigzagApply02 = Mathf.Sin(Time.time * zigzagShootSpeed02) * zigzagShootAmount02;
        }
        else
        {

            zigzagApply02 = 0;
        }





        if (zigzagMoveX)
        {

            // Adds up to amount / 100 units to x per step, so an amount of 20 shifts x by at most
            // 0.2. The anchor lerp below still runs after it in the same step.
            transform.position = new Vector3(transform.position.x + Mathf.Sin(Time.time * zigzagMoveSpeedX) * ( zigzagMoveAmountX / 100), transform.position.y, transform.position.z);
        }
        else
        {

            transform.position = new Vector3(Mathf.Lerp (transform.position.x, transform.position.x, 0.05f), transform.position.y, transform.position.z);
        }




        if (zigzagMoveY)
        {
            

            transform.position = new Vector3(transform.position.x, transform.position.y + Mathf.Sin(Time.time * zigzagMoveSpeedY) * (zigzagMoveAmountY / 100), transform.position.z);
        }
        else
        {

            transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y,transform.position.y,0.05f), transform.position.z);
        }



        // Every phase sets kamikaze to false; when on, the boss would close kamikazeSpeed of the
        // gap to the player each step.
        if (kamikaze)
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, this.player1.transform.position.x, kamikazeSpeed), Mathf.Lerp(transform.position.y, this.player1.transform.position.y, kamikazeSpeed), transform.position.z);
        }
        else
        {



            // Otherwise the boss closes 5% of the gap to movePoint x and bossPoint01 y each step;
            // for example, 2 units away it moves 0.1.
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x, 0.05f), Mathf.Lerp (transform.position.y,bossPoint01.transform.position.y ,0.05f), transform.position.z);

        }
        if (tremble)
        {

            // Jitter is applied last, on top of the anchored position, in a range of
            // ±trembleAmount on both axes.
            transform.position = new Vector3(transform.position.x + Random.Range(-trembleAmount, trembleAmount), transform.position.y + Random.Range(-trembleAmount, trembleAmount), transform.position.z);

        }



        if (hit)
        {
            // hitCounter is 0 only on the first step of a flash, so hits that land while a flash
            // is running count once toward the combo and produce one drop.
            if (hitCounter == 0) comboHitCounter ++;

            if (comboHitCounter == 20)
            {

                // Every 20th counted flash sets the player's comboBarCounter to 60.
                player1.GetComponent<player1>().comboBarCounter = 60;
                comboHitCounter = 0;
            }
            // Set on every step for as long as the flash lasts.
            player1.GetComponent<player1>().hitSoundTrig = true;

            hitCounter += Time.deltaTime * 60;

            // The boss is grey while hitCounter is under 4, about three steps at 1.2 each. After
            // that, one drop-points object spawns 1 unit below at a random x within ±1, and the
            // flash ends.
            if (hitCounter < 4)
            {

                this.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
            }
            else
            {


                Rigidbody dropPointsInstance = Instantiate(dropPoints, transform.position + Vector3.right * Random.Range(-1.0f, 1.0f) + Vector3.down * 1.0f, transform.rotation);
                dropPointsInstance.transform.localScale = new Vector3(1, 1, 1) * 0.5f;

                this.GetComponent<SpriteRenderer>().color = Color.white;
                hitCounter = 0;
                hit = false;
            }
        }
        else
        {

            this.GetComponent<SpriteRenderer>().color = Color.white;
        }





        if (laugh)
        {


            // Uses a 19-unit period: scream is on for remainders below 10 and off otherwise, which
            // alternates the sprite on the next step.
            if (counter % 19 < 10)
            {
                scream = true;

            }
            else
            {
                scream = false;
            }


        }




    

        if (rotation01)
        {

            rotationZ01 += speedRotation01;
        }
        else
        {
            rotationZ01 = 0;
        }

        if (rotation02)
        {

            rotationZ02 += speedRotation02;
        }
        else
        {
            rotationZ02 = 0;
        }

        // Vector2.Angle gives an unsigned 0–180 angle from +x to the player, and the sign from the
        // player's y makes it signed; for example, a player below-left at 135° becomes -135°.
        // Adding 90 turns each shooter so its local down points along that angle before spin and
        // sway are added.
        Vector2 direction = this.player1.transform.position - transform.position;
        float sign;

        sign = this.player1.transform.position.y < transform.position.y ? -1 : 1;

        shooter01.transform.localEulerAngles = new Vector3 (shooter01.transform.rotation.x, shooter01.transform.rotation.y,90 + Vector2.Angle (Vector2.right , direction) * sign + rotationZ01 + zigzagApply01) ;
        shooter02.transform.localEulerAngles = new Vector3 (shooter02.transform.rotation.x, shooter02.transform.rotation.y, 90 + Vector2.Angle(Vector2.right, direction) * sign + rotationZ02 + zigzagApply02);





        if (!dead)
        {


            // Height of bossPoint01 above movePoint; the counter advances only while this is under
            // 2.
            distanceToBoss = bossPoint01.transform.position.y - this.movePoint.transform.position.y;



            if (distanceToBoss < 2)
            {
                counter += Time.deltaTime * 60;


                // Intro fill between 120 and 200: life moves 15% of the remaining gap per step, so
                // from 1 the first step gives 1 + 0.15 × 3999 ≈ 600.9. The tint fades from black
                // to white by the same ratio.
                if (counter > 120 && counter < 200)
                {

                    life = Mathf.Lerp(life, lifeDuration, 0.15f);

                    GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.white, life / lifeDuration);
                }
                // From 120 on, the health bar's x scale shows life as a fraction of the full
                // value.
                if (counter > 120)
                    healthBar.GetComponent<RectTransform>().localScale = new Vector3(life / lifeDuration, 1, 2);

            }

            // The warning text shows while the counter is between 0 and 80 and is cleared in the
            // 81–84 window; the intro cue sits between them, near 50.
            if (counter > 0 && counter < 80)
            {


                text.text = "warning!";


            }

            if (counter > 50 && counter < 52)
            {
                audio.loop = false;
                audio.Stop();
                audio.PlayOneShot(bossIntro, 1f);


            }

            if (counter > 81 && counter < 84)
            {


                text.text = string.Empty;
            }


            // Wrapping to 201 lands just past the intro and the immunity gate, so the fill,
            // warning and intro sound do not repeat.
            if (counter > 2400)
            {

                counter = 201;
            }

        }

        // Runs on every step once dead has latched.
        if (dead)
        {
            player1.GetComponent<player1>().deadBoss = true;


            // Pins the counter to one step's worth, which keeps trigger damage off and the phase
            // table on its fallback branch; the forced scream below overrides that branch's scream
            // = false.
            counter = 0;
            counter += Time.deltaTime * 60;



            zigzagMoveX = false;
            zigzagMoveY = false;
            kamikaze = false;
            guard = false;
            scream = true;
            deadCounter++;
            // Flicker: the boss is white on 6 of every 8 steps and black when the remainder is 0
            // or 1.
            if (deadCounter % 8 > 1)
            {

                this.GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {


                this.GetComponent<SpriteRenderer>().color = Color.black;
            }

         
            // After 100 steps the drift, bar, collider and bomb blocks stop; only the flicker,
            // flags and player signal continue.
            if (deadCounter < 100)//indo pra tras
            {



                laugh = true;


                // A height of 0 collapses the health bar.
                healthBar.GetComponent<RectTransform>().localScale = new Vector2(life / 300, 0);

                // Disables the BoxCollider2D on the boss-tagged object on each step of this
                // window.
                GameObject.FindGameObjectWithTag("boss").GetComponent<BoxCollider2D>().enabled = false;


                // Drifts 2% toward the player's x and bossPoint01's y with ±0.1 jitter; z becomes
                // bossPoint01's z times a random factor.
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, this.player1.transform.position.x, 0.02f) + Random.Range(-0.1f, 0.1f),
                                                  Mathf.Lerp(transform.position.y, bossPoint01.transform.position.y, 0.02f) + Random.Range(-0.1f, 0.1f),
                                                 bossPoint01.transform.position.z * Random.Range(-0.1f, 0.1f));

            }


            if (deadCounter > 49 && deadCounter < 100)//explodindo
            {

                // deadCounter only takes whole-number values, so 50 is hit on exactly one step,
                // which spawns all 400 particles at once.
                if (deadCounter == 50)
                {
                    for (int i = 0; i < 400; i++)
                    {

                        Rigidbody finalExplosionParticleInstance = Instantiate(finalExplosionParticle, transform.position, transform.rotation);
                        finalExplosionParticleInstance.transform.localScale = new Vector3(1, 1, 1) * 0.5f;

                    }
                }
                this.camera.GetComponent<camera>().bossShake = true;
                
                
                // The sprite is hidden from step 50 onward, and nothing shown turns it back on.
                this.gameObject.GetComponent<Renderer>().enabled = false;



                // Fires on every 5th step, so steps 50, 55 … 95 give 10 bombs within ±1.5 units;
                // the z of the offset adds the current z again.
                if (deadCounter % 5 < 1)
                {

                    
                    Instantiate(bomba, transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.5f, 1.5f), transform.position.z), transform.rotation);

                }
            }


        }
    }
}
