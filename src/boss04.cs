/*
 * Runs a boss enemy's whole fight from FixedUpdate, driven by one shared counter that grows by
 * about 60 units per second while the boss point is within 2 units above the move point. Counter
 * ranges pick an attack phase, and each phase overwrites the same movement, firing and animation
 * fields that the rest of FixedUpdate reads to fire bullet fans from two shooters, move and shake
 * the boss, and aim both shooters at the player. OnTriggerEnter2D only lowers life and raises a
 * hit flag, which FixedUpdate turns into a grey flash, a point drop and combo counting. Once life
 * reaches zero, a death sequence counted in physics steps flickers the sprite, spawns particles
 * and bombs, and hides the renderer. Start must run first, because it finds by name the scene
 * objects that every later step reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss04 : MonoBehaviour
{
    public GameObject player1;

    public int missileDuration01 = 150;
    public float missileSpeed01 = 50;
    public float missileMass01 = 0.5f;
    public float missileDrag01 = 2f;

    public GameObject bossPoint01;
    private GameObject movePoint;

    public GameObject shooter01;
    public GameObject shooter02;

    public Rigidbody finalExplosionParticle;
    public Rigidbody2D missile1;
    public Rigidbody2D projectile1;
    public Rigidbody2D projectile2;
    public Rigidbody2D explosion;
    public Rigidbody dropPoints;
    public Rigidbody2D bomba;

    public GameObject handL;
    public GameObject handR;

    public GameObject healthBar;

    public GameObject enemy;

    /// <summary>
    /// Fight clock in 60ths of a second: damage is only taken above 200, the phases use the
    /// 200–2500 range, and the counter wraps from above 2500 back to 201.
    /// </summary>
    public float counter = 0;

    public bool dead = false;
    /// <summary>
    /// Set by OnTriggerEnter2D and cleared by FixedUpdate once the hit flash has run for 4 counter
    /// units.
    /// </summary>
    private bool hit = false;
    /// <summary>
    /// Measures the hit flash in 60ths of a second; a value of 0 marks the start of a new flash.
    /// </summary>
    private float hitCounter = 0;
    /// <summary>
    /// Counts separate hit flashes rather than bullets; at 20 it rewards the player and starts
    /// again from 0.
    /// </summary>
    private int comboHitCounter = 0;
    private GameObject camera;

    public int bulletRate = 5;
    public float bulletSpeed2 = 3.5f;

    public Text text;

    public bool scream;

    /////////////////////////////////////////////////////
    private AudioSource audio;

    private Animator animator;

    public AudioClip bossIntro;
    public AudioClip bossAttack01;
    public AudioClip bossAttack02;
    public AudioClip bossAttack03;
    public AudioClip bossPause01;
    public AudioClip bossPause02;
    public AudioClip bossDamage;
    /////////////////////////////////////////////////////

    private float life = 1;
    /// <summary>
    /// Full life: the fill-up step raises life toward this value, and the health bar shows life
    /// divided by it.
    /// </summary>
    private float lifeDuration;

    /// <summary>
    /// -1 means the player is left of the boss, 1 right, 0 roughly in line, and 2 means the scream
    /// sprite is showing.
    /// </summary>
    private int playerPos;

    public Sprite bossC01;
    public Sprite bossL01;
    public Sprite bossR01;
    public Sprite bossScream01;

    /// <summary>
    /// Counts physics steps since death, one per FixedUpdate call and not scaled by time, so every
    /// threshold below is a step count.
    /// </summary>
    private float deadCounter;

    void Awake()
    {
    }

    void Start()
    {
        // Full life is set here, while life itself starts at 1 and only reaches this value in the
        // fill-up window (counter 120–200).
        this.lifeDuration = 4000;

        // Each lookup gives null if no object has that name or path, and FixedUpdate reads these
        // objects every step without a check.
        this.player1 = GameObject.Find("Player1");

        this.bossPoint01 = GameObject.FindGameObjectWithTag("boss");

        this.shooter01 = GameObject.Find("bossShooter01");
        this.shooter02 = GameObject.Find("bossShooter02");

        this.movePoint = GameObject.Find("movePoint");

        this.camera = GameObject.Find("Main Camera");
        this.healthBar = GameObject.Find("Canvas/healthBar");

        this.text = GameObject.Find("Canvas/gameOver").GetComponent<Text>();

        this.audio = GetComponent<AudioSource>();
        this.animator = GetComponent<Animator>();
        // The boss starts black and fades toward white as life fills up during the intro.
        GetComponent<SpriteRenderer>().color = Color.black;
    }

    int color;

    bool laugh = false;

    float distanceToBoss;

    bool guard = true;
    bool tremble = false;
    float trembleAmount = 0.05f;

    bool zigzagMoveX = true;
    float zigzagMoveSpeedX = 0.5f;
    float zigzagMoveAmountX = 3;

    bool zigzagMoveY = false;
    float zigzagMoveSpeedY = 10;
    float zigzagMoveAmountY = 5;

    bool kamikaze = false;
    float kamikazeSpeed = 0.01f;

    /// <summary>
    /// From here down, the fields are rewritten by the phase that the counter selects in each
    /// FixedUpdate.
    /// </summary>
    bool missile = true;
    bool intermitent01;
    float intermitentSpeed01;

    /// <summary>
    /// Right cannon settings: num is bullets per volley, separation spreads their directions,
    /// sourceDistance spreads their spawn points, and bulletRate is the counter units between
    /// volleys.
    /// </summary>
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
    float rotationZ01 = 0;
    float bulletCounter01 = 0;

    int shoterColor02 = 1;
    bool intermitent02;
    float intermitentSpeed02;

    /// <summary>
    /// Left cannon settings, with the same meaning as the right cannon's set above.
    /// </summary>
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
    float rotationZ02 = 0;
    float bulletCounter02 = 0;


    public float handLVelY;
    public float handRVelY;

    /// <summary>
    /// Only changes life and sets the hit flag; the death check and the visual reaction happen in
    /// the next FixedUpdate.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Hits are ignored during the intro and the life fill (counter 200 or less), and after
        // death, which holds the counter near 0.
        if (counter > 200)
        {
            // A player bullet costs 1 of the 4000 life, so a full bar takes 4000 plain hits.
            if (coll.gameObject.tag == "myBullet01")
            {
                life -= 1;
                this.hit = true;
            }
            if (coll.gameObject.tag == "rejectedBullet")
            { 
                this.hit = true;
                life -= 2;
            }
            // A bomb costs 20 life and cuts off whatever the audio source was playing so the
            // damage clip is heard.
            if (coll.gameObject.tag == "bomb")
            {
                life -= 20;
                this.hit = true;
                audio.Stop();
                audio.PlayOneShot(bossDamage, 0.3f);
            }
        }
    }

    void FixedUpdate()
    {
        // Life can go below zero; any value of zero or less counts as death, and nothing here sets
        // dead back to false.
        if (life <= 0)
        {
            dead = true;
        }

        if (!scream)
        {
            // A dead zone of 0.4 on each side: with the boss at x=0, a player at x=-0.5 gets the
            // left sprite, while one at x=0.3 gets the centre sprite.
            if (this.player1.transform.position.x < this.transform.position.x - 0.4f)
            {
                this.playerPos = -1;
                GetComponent<SpriteRenderer>().sprite = bossL01;
            }
            else if (this.player1.transform.position.x > this.transform.position.x + 0.4f)
            {
                this.playerPos = 1;
                GetComponent<SpriteRenderer>().sprite = bossR01;
            }
            else
            {
                this.playerPos = 0;
                GetComponent<SpriteRenderer>().sprite = bossC01;
            }
        }
        else
        {
            this.playerPos = 2;
            GetComponent<SpriteRenderer>().sprite = bossScream01;            
        }


        //boss fight scenario sequence
        if (counter > 200 && counter < 700)
        {
            // Phase 1 (counter 200–700): guarded and laughing, with a horizontal sway; the right
            // cannon fires a 7-bullet fan every 4 units in bursts, and the left cannon fires
            // nothing because num02 is 0.
            this.color = 0;

            this.laugh = true;
            this.scream = false;

            //true = shield in front
            //false = allow bullets trough
            this.guard = true;

            //true = shake the boss
            //false = steady as a robot
            this.tremble = false;
            this.trembleAmount = 0.05f;

            //true = horizontal zigzag movement
            //false = midle position
            this.zigzagMoveX = true;
            this.zigzagMoveSpeedX = 0.5f;
            this.zigzagMoveAmountX = 3;

            //true = vertical zigzag movement
            //false = midle position
            this.zigzagMoveY = false;
            this.zigzagMoveSpeedY = 10;
            this.zigzagMoveAmountY = 5;

            //true = chasses the player
            //false = midle position
            this.kamikaze = false;
            this.kamikazeSpeed = 0.01f;

            //true or false
            this.missile = true;

            //right cannon
            this.num01 = 7; //cannons
            this.size01 = 1.25f; //bullet size
            this.centreDistance01 = 0; //distance between cannons and boss
            this.sourceDistance01 = 0; //gap between cannons
            this.separation01 = 0.25f; //spacing between bullets in same source
            this.bulletRate01 = 4;

            this.bulletSpeed01 = 6; //velocity of the bullet

            this.rotation01 = false;
            this.speedRotation01 = 5; //rotation speed

            this.intermitent01 = true;
            this.intermitentSpeed01 = 10;

            this.zigzagShoot01 = false;
            this.zigzagShootSpeed01 = 1; //zigzag speed
            this.zigzagShootAmount01 = 25; //zigzag amounte

            //left cannon
            this.shoterColor02 = 1;
            this.num02 = 0;
            this.size02 = 1f;
            this.centreDistance02 = 0;
            this.sourceDistance02 = 0;
            this.separation02 = 0.8f;
            this.bulletSpeed02 = 2.5f;
            this.bulletRate02 = 13;

            this.rotation02 = false; 
            this.speedRotation02 = 0;
            
            this.intermitent02 = false;
            this.intermitentSpeed02 = 80;

            this.zigzagShoot02 = true;
            this.zigzagShootSpeed02 = 5;
            this.zigzagShootAmount02 = 3;

        }
        else
        if (counter > 770 && counter < 1200)
        {
            // Phase 2 (770–1200): screaming and unguarded; the right cannon has no bullets, and
            // the left fires 21-bullet fans every 8 units in bursts of a 30-unit cycle.
            this.color = 1;

            this.laugh = false;
            this.scream = true;

            this.guard = false;

            this.tremble = false;
            this.trembleAmount = 3;

            this.zigzagMoveX = false;
            this.zigzagMoveSpeedX = 10;
            this.zigzagMoveAmountX = 16;

            this.zigzagMoveY = false;
            this.zigzagMoveSpeedY = 15;
            this.zigzagMoveAmountY = 10;

            this.kamikaze = false;
            this.kamikazeSpeed = 0.005f;

            this.missile = false;

            //right side
            this.num01 = 0;
            this.size01 = 1f;
            this.centreDistance01 = 0;
            this.sourceDistance01 = 0;
            this.separation01 = 2;
            this.bulletRate01 = 20;

            this.bulletSpeed01 = 10;

            this.rotation01 = false;
            this.speedRotation01 = 10;

            this.intermitent01 = false;
            this.intermitentSpeed01 = 40;

            this.zigzagShoot01 = false;
            this.zigzagShootSpeed01 = 10;
            this.zigzagShootAmount01 = 14;

            //left side
            this.shoterColor02 = 2;
            this.num02 = 21;
            this.size02 = 1f;
            this.centreDistance02 = 0;
            this.sourceDistance02 = 0;
            this.separation02 = 0.2f;
            this.bulletSpeed02 = 6;
            this.bulletRate02 = 8;

            this.rotation02 = false;
            this.speedRotation02 = 5;

            this.intermitent02 = true;
            this.intermitentSpeed02 = 30;

            this.zigzagShoot02 = false;
            this.zigzagShootSpeed02 = 10;
            this.zigzagShootAmount02 = 4;

        }
        else
        if (counter > 1200 && counter < 1700)
        {
            // Phase 3 (1200–1700): scream is not set here, and laugh switches it on and off; only
            // the right cannon fires, with 11 large bullets swinging ±20 degrees.
            this.color = 2;

            this.laugh = true;

            this.guard = false;

            this.tremble = false;
            this.trembleAmount = 0.03f;

            this.zigzagMoveX = false;
            this.zigzagMoveSpeedX = 10;
            this.zigzagMoveAmountX = 16;

            this.zigzagMoveY = false;
            this.zigzagMoveSpeedY = 15;
            this.zigzagMoveAmountY = 10;

            this.kamikaze = false;
            this.kamikazeSpeed = 0.01f;

            this.missile = false;

            this.num01 = 11;
            this.size01 = 2f;
            this.centreDistance01 = 0;
            this.sourceDistance01 = 0;
            this.separation01 = 0.5f;
            this.bulletRate01 = 10;

            this.bulletSpeed01 = 6;

            this.rotation01 = false;
            this.speedRotation01 = 0;

            this.intermitent01 = true;
            this.intermitentSpeed01 = 80;

            this.zigzagShoot01 = true;
            this.zigzagShootSpeed01 = 3;
            this.zigzagShootAmount01 = 20;

            this.shoterColor02 = 2;
            this.num02 = 0;
            this.size02 = 2f;
            this.centreDistance02 = 0;
            this.sourceDistance02 = 0;
            this.separation02 = 0.5f;
            this.bulletSpeed02 = 6;
            this.bulletRate02 = 10;

            this.rotation02 = false;
            this.speedRotation02 = 20;

            this.intermitent02 = true;
            this.intermitentSpeed02 = 80;

            this.zigzagShoot02 = true;
            this.zigzagShootSpeed02 = 3;
            this.zigzagShootAmount02 = 20;

        }
        else
        if (counter > 1700 && counter < 2500)
        {
            // Phase 4 (1700–2500): scream keeps whatever value the laugh switching left at the end
            // of phase 3; only the left cannon fires, in 11-bullet fans that also spread their
            // spawn points by 0.1.
            this.color = 0;

            this.laugh = false;

            this.guard = true;

            this.tremble = false;
            this.trembleAmount = 0.03f;

            this.zigzagMoveX = false;
            this.zigzagMoveSpeedX = 10;
            this.zigzagMoveAmountX = 16;

            this.zigzagMoveY = false;
            this.zigzagMoveSpeedY = 15;
            this.zigzagMoveAmountY = 10;

            this.kamikaze = false;
            this.kamikazeSpeed = 0.009f;

            this.missile = false;

            this.num01 = 0;
            this.size01 = 1.2f;
            this.centreDistance01 = 0;
            this.sourceDistance01 = 0;
            this.separation01 = 0f;
            this.bulletRate01 = 15;

            this.bulletSpeed01 = 4;

            this.rotation01 = false;
            this.speedRotation01 = 0;

            this.intermitent01 = false;
            this.intermitentSpeed01 = 100;

            this.zigzagShoot01 = true;
            this.zigzagShootSpeed01 = 20;
            this.zigzagShootAmount01 = 20;

            this.shoterColor02 = 1;
            this.num02 = 11;
            this.size02 = 1.5f;
            this.centreDistance02 = 0;
            this.sourceDistance02 = 0.1f;
            this.separation02 = 0.25f;
            this.bulletSpeed02 = 6;
            this.bulletRate02 = 7;

            this.rotation02 = false;
            this.speedRotation02 = 20;

            this.intermitent02 = true;
            this.intermitentSpeed02 = 48;

            this.zigzagShoot02 = true;
            this.zigzagShootSpeed02 = 3;
            this.zigzagShootAmount02 = 8;

        }
        else
        {
            // Catch-all used before counter 200, in the 700–770 gap, at exactly 1200, 1700 or
            // 2500, and while dead; both num values are 0, so no volley spawns anything. Color,
            // missile and shoterColor02 keep their last values.
            this.laugh = false;
            this.scream = false;

            this.guard = true;

            this.tremble = false;
            this.trembleAmount = 0.03f;

            this.zigzagMoveX = false;
            this.zigzagMoveSpeedX = 10;
            this.zigzagMoveAmountX = 16;

            this.zigzagMoveY = false;
            this.zigzagMoveSpeedY = 15;
            this.zigzagMoveAmountY = 10;

            this.kamikaze = false;
            this.kamikazeSpeed = 0.01f;

            //right cannon
            this.num01 = 0;
            this.size01 = 1;
            this.centreDistance01 = 0;
            this.sourceDistance01 = 0;
            this.separation01 = 1;
            this.bulletRate01 = 6;

            this.bulletSpeed01 = 0.5f;

            this.rotation01 = false;
            this.speedRotation01 = 0;

            this.intermitent01 = true;
            this.intermitentSpeed01 = 40;

            this.zigzagShoot01 = false;
            this.zigzagShootSpeed01 = 10;
            this.zigzagShootAmount01 = 4;

            //left cannon
            this.num02 = 0;
            this.size02 = 1f;
            this.centreDistance02 = 0;
            this.sourceDistance02 = 0;
            this.separation02 = 4f;
            this.bulletSpeed02 = 1.5f;
            this.bulletRate02 = 3;

            this.rotation02 = false;
            this.speedRotation02 = 0;

            this.intermitent02 = true;
            this.intermitentSpeed02 = 80;

            this.zigzagShoot02 = true;
            this.zigzagShootSpeed02 = 3;
            this.zigzagShootAmount02 = 4;
        }

        // Looks up the camera by name on every step; in boss mode the boss point moves 5% of the
        // way toward 2.3 above the move point each step, so a gap of 10 shrinks to 9.615 after one
        // step.
        if (GameObject.Find("Main Camera").GetComponent<camera>().bossMode)
        {
            this.bossPoint01.transform.position = new Vector3(bossPoint01.transform.position.x, Mathf.Lerp(bossPoint01.transform.position.y, this.movePoint.transform.position.y + 2.3f, 0.05f), bossPoint01.transform.position.z);
        }

        //right cannon
        if (!dead)
        {
            // Firing when the counter reaches the rate and then zeroing it gives one volley per
            // bulletRate01 units; at rate 4 that is about 15 volleys a second.
            if (this.bulletCounter01 >= this.bulletRate01)
            {
                this.bulletCounter01 = 0;
                for (int p = 0; p < num01; p++)
                {
                    // Bullet p spawns at an x offset of (-num/2 + p) * sourceDistance +
                    // sourceDistance/2, which places the spawn points evenly around the shooter;
                    // with a distance of 0, all bullets spawn at the shooter.
                    Rigidbody2D projectile1Instance1 = Instantiate(this.projectile1,
                    shooter01.transform.position
                    + Vector3.down * centreDistance01 //the distance between the bullet and boss
                    + new Vector3((-(num01) / 2f + p) * sourceDistance01 + sourceDistance01 / 2f, 0, 0), //the separation between different sources
                    transform.rotation * Quaternion.Euler(0, 0, 180) //the angle to shoot
                    );
                    // The direction is down plus the same centred offset, now scaled by
                    // separation. For 7 bullets at 0.25, the offsets run -0.75, -0.5, …, 0.75.
                    // Since (x,-1) always has a length of at least 1, the clamp makes it a unit
                    // vector, so every bullet moves at exactly bulletSpeed01.
                    projectile1Instance1.velocity = Vector3.ClampMagnitude(shooter01.transform.TransformDirection
                        (Vector3.down + new Vector3((-(num01) / 2f + p) * separation01 + separation01 / 2f, 0, 0)), 1) * bulletSpeed01;
                    projectile1Instance1.transform.localScale = new Vector3(1f, 1f, 1f) * size01;
                }
            }
        }
        
        //left cannon
        if (this.bulletCounter02 >= this.bulletRate02)
        {
            this.bulletCounter02 = 0;
            // Same fan as the right cannon, built from the left shooter and the 02 settings; this
            // cannon is not stopped by the dead flag, but the catch-all phase leaves it with 0
            // bullets.
            for (int p = 0; p < num02; p++)
            {
                Rigidbody2D projectile2Instance2 = Instantiate(this.projectile2,
                shooter02.transform.position
                + Vector3.down * centreDistance02 //the distance between the bullet and boss
                + new Vector3((-(num02) / 2f + p) * sourceDistance02 + sourceDistance02 / 2f, 0, 0), //the separation between different sources
                transform.rotation * Quaternion.Euler(0, 0, 180) //the angle to shoot
                );
                projectile2Instance2.velocity = Vector3.ClampMagnitude(shooter02.transform.TransformDirection
                    (Vector3.down + new Vector3((-(num02) / 2f + p) * separation02 + separation02 / 2f, 0, 0)), 1) * bulletSpeed02;
                projectile2Instance2.transform.localScale = new Vector3(1f, 1f, 1f) * size02;
            }
        }
        

        // Resets the tint on every step; the hit flash, the intro fade and the death flicker below
        // run later and override it.
        GetComponent<SpriteRenderer>().color = Color.white;

        //intermitent or not
        if (this.intermitent01)
        {
            // Intermittent fire fills the counter only in the second half of each cycle: with a
            // speed of 10, counter 7 fills it (7 > 5) but counter 3 does not, so volleys come in
            // bursts.
            if (this.counter % this.intermitentSpeed01 > (this.intermitentSpeed01) / 2)
            {
                this.bulletCounter01 += Time.deltaTime * 60;
            }
        }
        else
        {
            this.bulletCounter01 += Time.deltaTime * 60;
        }

        //zigzag bullet shoot or not
        if (this.zigzagShoot01)
        {
            // Gives a sine swing, in degrees, that is added to the shooter's aim below; an amount
            // of 25 sweeps the fan between -25 and +25 degrees.
            this.zigzagApply01 = Mathf.Sin(Time.time * this.zigzagShootSpeed01) * this.zigzagShootAmount01;
        }
        else
        {
            this.zigzagApply01 = 0;
        }

        //intermitent or not
        if (this.intermitent02)
        {
            if (this.counter % this.intermitentSpeed02 > (this.intermitentSpeed02) / 2)
            {
                this.bulletCounter02 += Time.deltaTime * 60;
            }
        }
        else
        {
            this.bulletCounter02 += Time.deltaTime * 60;
        }

        //zigzag bullet shoot or not
        if (this.zigzagShoot02)
        {
            this.zigzagApply02 = Mathf.Sin(Time.time * this.zigzagShootSpeed02) * this.zigzagShootAmount02;
        }
        else
        {
            this.zigzagApply02 = 0;
        }

        //zigzag moviment flag
        if (this.zigzagMoveX)
        {
            // Moves by the sine value times amount/100 on each step, so an amount of 3 moves at
            // most 0.03 units per step; the 5% pull toward the move point below then keeps this
            // swing centred.
            this.transform.position = new Vector3(this.transform.position.x + (Mathf.Sin(Time.time * this.zigzagMoveSpeedX) * (this.zigzagMoveAmountX / 100)), this.transform.position.y, this.transform.position.z);
        }
        else
        {
            this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, this.transform.position.x, 0.05f), this.transform.position.y, this.transform.position.z);
        }

        if (this.zigzagMoveY)
        {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + (Mathf.Sin(Time.time * this.zigzagMoveSpeedY) * (this.zigzagMoveAmountY / 100)), this.transform.position.z);
        }
        else
        {
            this.transform.position = new Vector3(this.transform.position.x, Mathf.Lerp(this.transform.position.y, this.transform.position.y, 0.05f), this.transform.position.z);
        }

        if (this.kamikaze)
        {
            // Moves a fixed fraction of the remaining distance to the player on each step, so the
            // boss slows as it gets close.
            this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, this.player1.transform.position.x, this.kamikazeSpeed), Mathf.Lerp(this.transform.position.y, this.player1.transform.position.y, this.kamikazeSpeed), this.transform.position.z);
        }
        else
        {
            // Runs after the zigzag, so each step the boss is pulled 5% of the way back toward the
            // move point's x and the boss point's y.
            this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, this.movePoint.transform.position.x, 0.05f), Mathf.Lerp(this.transform.position.y, bossPoint01.transform.position.y, 0.05f), this.transform.position.z);
        }

        if (this.tremble)
        {
            // Adds fresh random jitter of up to trembleAmount on each axis every step; nothing
            // undoes it except the pull above on the next step.
            this.transform.position = new Vector3(this.transform.position.x + Random.Range(-trembleAmount, trembleAmount), this.transform.position.y + Random.Range(-trembleAmount, trembleAmount), this.transform.position.z);
        }

        if (hit)
        {
            // Combo counting happens only when a flash starts, so several hits inside one 4-unit
            // flash count as one combo step.
            if (hitCounter == 0) comboHitCounter++;

            if (comboHitCounter == 20)
            {
                // After every 20th flash, the player's combo bar counter is set to 60.
                player1.GetComponent<player1>().comboBarCounter = 60;
                comboHitCounter = 0;
            }
            // Set on every step while the flash lasts, not just once per hit.
            player1.GetComponent<player1>().hitSoundTrig = true;
            hitCounter += Time.deltaTime * 60;

            if (hitCounter < 4)
            {
                GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
            }
            else
            {
                // Ending the flash drops one half-size points object up to 1 unit left or right
                // and 1 unit below the boss.
                Rigidbody dropPointsInstance = Instantiate(dropPoints, transform.position + Vector3.right * Random.Range(-1f, 1f) + Vector3.down * 1f, transform.rotation);
                dropPointsInstance.transform.localScale = new Vector3(1f, 1f, 1f) * 0.5f;
                GetComponent<SpriteRenderer>().color = Color.white;
                hitCounter = 0;
                hit = false;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.white;
        }

        if (laugh)
        {
            // Toggles scream in a 19-unit cycle: counter 195 (195 % 19 = 5) screams, while counter
            // 205 (205 % 19 = 15) does not.
            if(counter % 19 < 10)
            {
                scream = true;
            }
            else
            {
                scream = false;
            }
        }

        //rotattion strength flag
        if (this.rotation01)
        {
            // Spin adds speedRotation degrees to the aim on each step; when spin is off, the added
            // angle is reset to 0.
            this.rotationZ01 += this.speedRotation01;
        }
        else
        {
            this.rotationZ01 = 0;
        }

        //rotattion strength flag
        if (this.rotation02)
        {
            this.rotationZ02 += this.speedRotation02;
        }
        else
        {
            this.rotationZ02 = 0;
        }

        // Vector2.Angle gives only 0–180, so dir adds the sign by checking whether the player is
        // above or below the boss.
        Vector2 distancevector = this.player1.transform.position - this.transform.position;
        float dir = this.player1.transform.position.y < this.transform.position.y ? -1f : 1f;
        // Adding 90 turns the shooter's down direction toward the player, assuming the parent is
        // not rotated: a player straight below gives 90 - 90 = 0, and one straight right gives 90,
        // which turns down into right. The spin and zigzag angles are added on top.
        shooter01.transform.localEulerAngles = new Vector3(shooter01.transform.rotation.x, shooter01.transform.rotation.y, 90 + Vector2.Angle(Vector2.right, distancevector) * dir + rotationZ01 + zigzagApply01);
        shooter02.transform.localEulerAngles = new Vector3(shooter02.transform.rotation.x, shooter02.transform.rotation.y, 90 + Vector2.Angle(Vector2.right, distancevector) * dir + rotationZ02 + zigzagApply02);

        if (!dead)
        {
            // The fight clock advances only while the boss point is less than 2 units above the
            // move point.
            this.distanceToBoss = bossPoint01.transform.position.y - this.movePoint.transform.position.y;

            if (this.distanceToBoss < 2) //gameObject boss scenario sequence starts
            {
                this.counter += Time.deltaTime * 60;
                
                if (this.counter > 120 && this.counter < 200)
                {
                    // Life moves 15% of the way to full on each step, so from 1 it jumps to 600.85
                    // after one step. The sprite's tint follows the same fraction from black to
                    // white.
                    this.life = Mathf.Lerp(this.life, this.lifeDuration, 0.15f);
                    GetComponent<SpriteRenderer>().color = Color.Lerp(new Color(0, 0, 0), new Color(1, 1, 1), this.life / this.lifeDuration);
                }

                if(this.counter > 120)
                {
                    // Scales the bar's width by life as a fraction of full, so 2000 of 4000 shows
                    // half a bar.
                    healthBar.GetComponent<RectTransform>().localScale = new Vector3(this.life / this.lifeDuration, 1, 2);
                }
            }

            if (this.counter > 0 && this.counter < 80)
            {
                this.text.text = "warning!";
            }

            // The intro clip starts only while the counter is in this two-unit window, and looping
            // is switched off first.
            if (this.counter > 50 && this.counter < 52)
            {
                this.audio.loop = false;
                this.audio.Stop();
                this.audio.PlayOneShot(this.bossIntro, 1f);
            }

            if (this.counter > 81 && this.counter < 84)
            {
                this.text.text = string.Empty;
            }

            if (this.counter > 2500)
            {
                // Wrapping to 201 rather than 0 restarts at phase 1 and skips the warning, intro
                // and life fill, while keeping damage on (it needs a counter above 200).
                this.counter = 201;
            }
        }

        if (dead)
        {
            this.player1.GetComponent<player1>().deadBoss = true;

            // Holding the counter near 0 selects the catch-all phase, which fires nothing, and
            // blocks further damage in OnTriggerEnter2D.
            this.counter = 0;
            this.counter += Time.deltaTime * 60;

            this.zigzagMoveX = false;
            this.zigzagMoveY = false;
            this.kamikaze = false;
            this.guard = false;


            this.scream = true;

            this.deadCounter++;


            // Flickers the sprite in 8-step cycles, black on steps 0 and 1 and white on the other
            // six; this runs last, so it overrides the earlier tint.
            if (this.deadCounter % 8 > 1)
            {
                this.GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                this.GetComponent<SpriteRenderer>().color = Color.black;
            }

            if (this.deadCounter < 100)
            {
                this.laugh = true;

                // Collapses the health bar to zero height and turns off the collider on the object
                // tagged as the boss, on each of the first 99 steps after death.
                this.healthBar.GetComponent<RectTransform>().localScale = new Vector2(this.life / 300, 0);
                // Moves the boss 2% of the way toward the player's x and the boss point's y on
                // each step, with up to 0.1 of random jitter on each axis.
                GameObject.FindGameObjectWithTag("boss").GetComponent<BoxCollider2D>().enabled = false;

                this.transform.position = new Vector3(
                    Mathf.Lerp(this.transform.position.x, this.player1.transform.position.x, 0.02f) + Random.Range(-0.1f, 0.1f),
                    Mathf.Lerp(this.transform.position.y, this.bossPoint01.transform.position.y, 0.02f) + Random.Range(-0.1f, 0.1f),
                    this.bossPoint01.transform.position.z * Random.Range(-0.1f, 0.1f)
                    );
            }

            if (this.deadCounter > 49 && this.deadCounter < 100)
            {
                // deadCounter goes up by exactly 1 per step, so the equality check matches on a
                // single step and the 400 particles spawn once.
                if (this.deadCounter == 50)
                {
                    for (int i = 0; i < 400; i++)
                    {
                        Rigidbody finalExplosionParticleInstance = Instantiate(this.finalExplosionParticle, transform.position, transform.rotation);
                        finalExplosionParticleInstance.transform.localScale = new Vector3(1f, 1f, 1f) * 0.5f;
                    }
                }

                // Starts the camera shake and hides the boss's renderer for steps 50–99.
                this.camera.GetComponent<camera>().bossShake = true;
                this.GetComponent<Renderer>().enabled = false;

                // Matches only when deadCounter is a multiple of 5, so bombs spawn on steps 50,
                // 55, …, 95, which is ten bombs within 1.5 units of the boss.
                if (this.deadCounter % 5 < 1)
                {
                    Instantiate(bomba, this.transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.5f, 1.5f), this.transform.position.z), transform.rotation);
                }
            }
        }
    }
}
