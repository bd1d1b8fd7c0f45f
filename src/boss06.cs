/*
 * Runs one boss fight from a single timer. Each physics step adds Time.deltaTime*60 to counter,
 * picks a phase from the range counter is in, and copies that phase's settings into many fields.
 * Those settings then drive movement, hand poses, two bullet emitters, the facing sprite and hit
 * feedback. OnTriggerEnter2D only lowers life and raises hit, and only once counter passes 200;
 * FixedUpdate turns that into tinting, combo counting and, when life reaches zero, the death
 * sequence. Start must resolve the scene objects by name before the first FixedUpdate uses them.
 * Past 2500 the counter wraps to 201, so the four phases repeat.
 */
using UnityEngine;
using UnityEngine.UI;

public class boss06 : MonoBehaviour
{

    //Audio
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
    /// Although these are public, Start assigns every one of them except enemy from a scene lookup,
    /// so values set in the Inspector are replaced.
    /// </summary>
    public GameObject player1, bossPoint01, handL, handR, shooter01, shooter02, healthBar, enemy, musicController;
    GameObject movePoint, camera;

    //shoot
    public int missileDuration01 = 150;
    public float missileSpeed01 = 50f, missileMass01 = 0.5f, missileDrag01 = 2f;

    /// <summary>
    /// Start also overwrites this with the Text on Canvas/gameOver, which FixedUpdate uses for the
    /// intro warning.
    /// </summary>
    public Text text;

    int color;

    //Boss phases
    bool laugh;
    float distanceToBoss;
    bool guard, tremble;
    float trembleAmount;
    bool zigzagMoveX;
    float zigzagMoveSpeedX, zigzagMoveAmountX;
    bool zigzagMoveY;
    float zigzagMoveSpeedY, zigzagMoveAmountY;
    bool kamikaze;
    float kamikazeSpeed;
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
    float zigzagShootSpeed01, zigzagShootAmount01, rotationZ01;
    /// <summary>
    /// Grows by Time.deltaTime*60 per step, or only in the open half of the intermittent window. A
    /// volley fires from shooter01 once it reaches bulletRate01, and then it resets to 0.
    /// </summary>
    float bulletCounter01;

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
    float zigzagShootSpeed02, zigzagShootAmount02, rotationZ02;
    float bulletCounter02;

    public float handLVelY, handRVelY;


    //health
    float life = 1f;

    /// <summary>
    /// Rises by exactly 1 per step after death, whatever the timestep, so the death sequence is
    /// timed in physics steps rather than seconds.
    /// </summary>
    float deadCounter;

    /// <summary>
    /// Spawned 400 times at once on the fiftieth step after death.
    /// </summary>
    public Rigidbody finalExplosionParticle;

    public Rigidbody2D missile;
    public Rigidbody2D projectile1;
    public Rigidbody2D projectile2;
    public Rigidbody2D explosion;

    /// <summary>
    /// Spawned at the end of each hit flash, at half scale.
    /// </summary>
    public Rigidbody dropPoints;

    /// <summary>
    /// Spawned every fifth step during the crash part of the death sequence.
    /// </summary>
    public Rigidbody2D bomba;

    /// <summary>
    /// Master timer in units of Time.deltaTime*60. It advances only while alive and while
    /// bossPoint01 is less than 2 units above movePoint. At the default 0.02 s fixed step it gains
    /// 1.2 per FixedUpdate.
    /// </summary>
    public float counter;
    public int bulletRate = 5;
    public float bulletSpeed2 = 3.5f;
    float lifeDuration;

    public bool dead;
    bool hit;
    float hitCounter;
    /// <summary>
    /// Counts distinct hits, one per start of a flash. At 20 it tops up player1's comboBarCounter
    /// and resets.
    /// </summary>
    int comboHitCounter;
    public bool scream;

    public Sprite bossC01, bossL01, bossR01, bossScream01;
    /// <summary>
    /// -1 means the player is left, 0 centred and 1 right; 2 is used while screaming.
    /// </summary>
    int playerPos;

    void Awake()
    {
    }


    void Start()
    {
        // Full life value. The health bar width and the fade-in colour are both life divided by
        // this.
        lifeDuration = 4000;

        // GameObject.Find matches by name and returns null when no active object matches. Each of
        // these scene names must therefore exist, or the first FixedUpdate fails on a null
        // reference.
        player1 = GameObject.Find("Player1");
        bossPoint01 = GameObject.FindGameObjectWithTag("boss");
        handL = GameObject.Find("handL");
        handR = GameObject.Find("handR");
        shooter01 = GameObject.Find("bossShooter01");
        shooter02 = GameObject.Find("bossShooter02");
        movePoint = GameObject.Find("movePoint");
        camera = GameObject.Find("Main Camera");
        healthBar = GameObject.Find("Canvas/healthBar");

        text = GameObject.Find("Canvas/gameOver").GetComponent<Text>();

        musicController = GameObject.Find("musicCOntroller");

        // Both components are taken from this same GameObject.
        audio = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
    }


    void OnTriggerEnter2D(Collider2D coll)
    {

        // Damage is ignored until counter passes 200, when the life fill ends, so shots during the
        // intro and refill cannot lower life. With life near 4000, emptying it takes about 4000
        // player bullets, 2000 rejected bullets or 200 bombs.
        if (counter > 200f)
        {

            if (coll.gameObject.tag == "myBullet01")
            {
                life -= 1f;
                hit = true;
            }
            if (coll.gameObject.tag == "rejectedBullet")
            {
                hit = true;
                life -= 2f;
            }
            if (coll.gameObject.tag == "bomb")
            {
                life -= 20f;
                hit = true;
                // Stop cuts whatever this source is playing, including the intro clip, before the
                // damage sound plays at 0.3 volume.
                audio.Stop();
                audio.PlayOneShot(bossDamage, 0.3f);
            }
        }


    }


    void FixedUpdate()
    {

        // This method never clears dead, so once life reaches zero the death branch at the end
        // runs on every later step.
        if (life <= 0f)
        {
            dead = true;
        }

        if (!scream)
        {

            // The player counts as centred within 0.5 units of the boss on x. For example, with
            // the boss at x=0 and the player at x=-0.6, playerPos is -1 and bossL01 is shown.
            if (player1.transform.position.x < this.transform.position.x - 0.5f)
            {
                playerPos = -1;
                this.GetComponent<SpriteRenderer>().sprite = bossL01;
            }
            else if (player1.transform.position.x > this.transform.position.x + 0.5f)
            {
                playerPos = 1;
                this.GetComponent<SpriteRenderer>().sprite = bossR01;
            }
            else
            {
                playerPos = 0;
                this.GetComponent<SpriteRenderer>().sprite = bossC01;
            }
        }
        else
        {
            // Screaming overrides the facing sprite until scream is cleared.
            playerPos = 2;

            this.GetComponent<SpriteRenderer>().sprite = bossScream01;
        }

        // Phases are picked by counter range, with gaps at 650-750, 1200-1300 and 1650-1750 and
        // outside 200-2300. Every gap falls into the final else branch, which clears scream and
        // raises the guard, so each phase is followed by a short idle pose.
        if (counter > 200 && counter < 650)
        {
            //PHASE 1
            color = 1;

            laugh = false;
            // Only phase 1 and the laugh toggle set scream true, and phases 2 and 3 leave it as
            // the preceding gap left it.
            scream = true;
            guard = false;
            tremble = false;
            trembleAmount = 3f;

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
            size01 = 1;
            centreDistance01 = 0f;
            sourceDistance01 = 0f;
            separation01 = 0.0f;
            // With a rate of 0, bulletCounter01 >= bulletRate01 holds on every step, so shooter01
            // fires one bullet per step while its spin adds 50 degrees per step.
            bulletRate01 = 0;
            bulletSpeed01 = 4f;

            rotation01 = true;
            speedRotation01 = 50f;

            intermitent01 = false;
            intermitentSpeed01 = 40f;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 1f;
            zigzagShootAmount01 = 50f;

            shoterColor02 = 2;
            num02 = 1;
            size02 = 1;
            centreDistance02 = 0f;
            sourceDistance02 = 0f;
            separation02 = 0.0f;

            bulletSpeed02 = 2f;
            bulletRate02 = 2;

            rotation02 = true;
            speedRotation02 = -32.34f;

            intermitent02 = false;
            intermitentSpeed02 = 20f;

            zigzagShoot02 = false;
            zigzagShootSpeed02 = 3f;
            zigzagShootAmount02 = 4f;
        }

        else if (counter > 750 && counter < 1200)
        {
            //PHASE 2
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
            num01 = 15;
            size01 = 1;
            centreDistance01 = 0f;
            sourceDistance01 = 0f;
            separation01 = 0.15f;
            bulletSpeed01 = 5f;
            bulletRate01 = 5;

            rotation01 = false;
            speedRotation01 = 15f;

            intermitent01 = false;
            intermitentSpeed01 = 40f;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10f;
            zigzagShootAmount01 = 14f;

            shoterColor02 = 2;
            // With a count of 0, shooter02's loop runs zero times even when its timer fires, so it
            // stays silent in this phase.
            num02 = 0;
            size02 = 1.25f;
            centreDistance02 = 0f;
            sourceDistance02 = 0f;
            separation02 = 4f;

            bulletSpeed02 = 4f;
            bulletRate02 = 10;

            rotation02 = true;
            speedRotation02 = 20f;

            intermitent02 = true;
            intermitentSpeed02 = 80f;

            zigzagShoot02 = false;
            zigzagShootSpeed02 = 3f;
            zigzagShootAmount02 = 4f;
        }

        else if (counter > 1300 && counter < 1650)
        {

            //PHASE 3
            color = 0;

            laugh = false;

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
            kamikazeSpeed = 0.009f;

            shoterColor01 = 0;
            // shooter01 is silent in this phase for the same reason; only shooter02's three-bullet
            // spread fires.
            num01 = 0;
            size01 = 1;
            centreDistance01 = 0f;
            sourceDistance01 = 0f;
            separation01 = 0.3f;

            bulletSpeed01 = 2.5f;
            bulletRate01 = 1;

            rotation01 = false;
            speedRotation01 = 50f;

            intermitent01 = false;
            intermitentSpeed01 = 100f;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 0f;
            zigzagShootAmount01 = 0f;

            shoterColor02 = 1;
            num02 = 3;
            size02 = 1;
            centreDistance02 = 0f;
            sourceDistance02 = 0f;
            separation02 = 0.3f;

            bulletSpeed02 = 2.5f;
            bulletRate02 = 1;

            rotation02 = true;
            speedRotation02 = 50f;

            intermitent02 = false;
            intermitentSpeed02 = 80f;

            zigzagShoot02 = false;
            zigzagShootSpeed02 = 0f;
            zigzagShootAmount02 = 0f;
        }

        else if (counter > 1750 && counter < 2300)
        {
            //PHASE 4
            color = 0;

            // Laugh makes scream blink further down, so the scream sprite flickers during this
            // phase.
            laugh = true;

            guard = false;
            tremble = false;
            trembleAmount = 0.05f;

            zigzagMoveX = false;
            zigzagMoveSpeedX = 5f;
            zigzagMoveAmountX = 16f;

            zigzagMoveY = false;
            zigzagMoveSpeedY = 15f;
            zigzagMoveAmountY = 10f;

            kamikaze = false;
            kamikazeSpeed = 0.01f;

            shoterColor01 = 0;

            // Fifteen bullets with sourceDistance01 = 1 start at offsets -7.5 to +6.5 units along
            // x around the shooter.
            num01 = 15;
            size01 = 1.2f;
            centreDistance01 = 0f;
            sourceDistance01 = 1f;
            separation01 = 0.2f;
            bulletSpeed01 = 7.5f;

            bulletRate01 = 5;

            rotation01 = true;
            speedRotation01 = 1.5f;

            intermitent01 = true;
            intermitentSpeed01 = 13f;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10f;
            zigzagShootAmount01 = 4f;

            shoterColor02 = 1;
            num02 = 15;
            size02 = 1;
            centreDistance02 = 0f;
            sourceDistance02 = 1f;
            separation02 = 0.0f;
            bulletSpeed02 = 7.5f;
            bulletRate02 = 10;

            rotation02 = true;
            speedRotation02 = -1.5f;

            intermitent02 = true;
            intermitentSpeed02 = 13f;

            zigzagShoot02 = false;
            zigzagShootSpeed02 = 1f;
            zigzagShootAmount02 = 7f;
        }
        else
        {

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
            size01 = 1;
            centreDistance01 = 0f;
            sourceDistance01 = 0f;
            separation01 = 1f;

            bulletSpeed01 = 0.5f;
            bulletRate01 = 6;

            rotation01 = false;
            speedRotation01 = 0f;

            intermitent01 = true;
            intermitentSpeed01 = 40f;

            zigzagShoot01 = false;
            zigzagShootSpeed01 = 10f;
            zigzagShootAmount01 = 4f;

            num02 = 0;
            size02 = 1;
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



        //CAMERA
        if (GameObject.Find("Main Camera").GetComponent<camera>().bossMode)
        {
            bossPoint01.transform.position = new Vector3(bossPoint01.transform.position.x, Mathf.Lerp(bossPoint01.transform.position.y, movePoint.transform.position.y + 2.3f, 0.05f), bossPoint01.transform.position.z);
        }


        // Volleys spawn only while alive; the bullet timers below keep running after death, but no
        // bullets are created.
        if (!dead)
        {
            //ENEMY SHOOT
            if (bulletCounter01 >= bulletRate01)
            {

                //INSTANTIATE
                bulletCounter01 = 0;

                // Bullet i gets lateral offset (-num01/2 + i)*separation01 + separation01/2. For
                // num01 = 15 and separation01 = 0.15 this runs from -1.05 to +1.05, with bullet 7
                // at 0. The direction (offset, -1) is built in shooter01's local space, so its
                // local down is the aim. Because that vector's length is at least 1,
                // ClampMagnitude scales every bullet to exactly bulletSpeed01; for example
                // (-1.05,-1) becomes length 1, times 5.
                for (int i = 0; i < num01; i++)
                {
                    // Spawn points sit centreDistance01 below the shooter and sourceDistance01
                    // apart along world x. With sourceDistance01 = 0, all bullets start at one
                    // point and only their directions fan out.
                    var bulletInstance = Instantiate(projectile1, shooter01.transform.position + (Vector3.down * centreDistance01) + new Vector3((-num01 / 2f + i) * sourceDistance01, 0, 0), transform.rotation * Quaternion.Euler(0, 0, 180));
                    bulletInstance.velocity =
                        Vector3.ClampMagnitude(shooter01.transform.TransformDirection(Vector3.down + new Vector3((-num01 / 2f + i) * separation01 + separation01 / 2, 0, 0)), 1f) * bulletSpeed01;
                    bulletInstance.transform.localScale = new Vector3(1, 1, 1) * size01;
                }
            }

            if (bulletCounter02 >= bulletRate02)
            {

                //INSTANTIATE
                bulletCounter02 = 0;

                for (int i = 0; i < num02; i++)
                {
                    var bulletInstance = Instantiate(projectile2, shooter02.transform.position + (Vector3.down * centreDistance02) + new Vector3((-num02 / 2f + i) * sourceDistance02, 0, 0), transform.rotation * Quaternion.Euler(0, 0, 180));
                    bulletInstance.velocity =
                        Vector3.ClampMagnitude(shooter02.transform.TransformDirection(Vector3.down + new Vector3((-num02 / 2f + i) * separation02 + separation02 / 2, 0, 0)), 1f) * bulletSpeed02;
                    bulletInstance.transform.localScale = new Vector3(1, 1, 1) * size02;
                }
            }
        }

        if (intermitent01)
        {

            // Intermittent mode gates the timer, not the volley: bulletCounter01 grows only while
            // counter modulo intermitentSpeed01 is in the upper half of each window. With
            // intermitentSpeed01 = 13, the timer runs for counter mod 13 in (6.5, 13) and pauses
            // for the rest, which produces bursts.
            if (counter % intermitentSpeed01 > intermitentSpeed01 / 2)
            {
                // Time.deltaTime inside FixedUpdate is the fixed timestep, so multiplying by 60
                // makes these timers count in sixtieths of a second.
                bulletCounter01 += Time.deltaTime * 60;
            }
        }
        else
        {
            bulletCounter01 += Time.deltaTime * 60;
        }

        if (zigzagShoot01)
        {
            // Adds a sine sweep, in degrees, to shooter01's aim. It is driven by Time.time, so the
            // sweep does not restart when a phase changes.
            zigzagApply01 = Mathf.Sin(Time.time * zigzagShootSpeed01) * zigzagShootAmount01;
        }
        else
        {
            zigzagApply01 = 0;
        }

        if (intermitent02)
        {

            // With intermitentSpeed02 = 80, shooter02's timer runs while counter mod 80 is between
            // 40 and 80.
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
            // The sine term is added to the position on every step, so it is a per-step offset
            // rather than a bound. With zigzagMoveAmountX = 16, the boss moves up to 0.16 units
            // per step.
            transform.position = new Vector3(transform.position.x + Mathf.Sin(Time.time * zigzagMoveSpeedX) * (zigzagMoveAmountX / 100), transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x, 0.05f), transform.position.y, transform.position.z);
        }


        if (zigzagMoveY)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + Mathf.Sin(Time.time * zigzagMoveSpeedY) * (zigzagMoveAmountY / 100), transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, transform.position.y, 0.05f), transform.position.z);
        }

        // Kamikaze eases the boss toward the player by kamikazeSpeed of the remaining gap per
        // step. Otherwise the boss eases 5% per step toward movePoint's x and bossPoint01's y, its
        // resting position. This runs after the zigzag steps, so it also pulls back part of any
        // zigzag offset.
        if (kamikaze)
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, player1.transform.position.x, kamikazeSpeed), Mathf.Lerp(transform.position.y, player1.transform.position.y, kamikazeSpeed), transform.position.z);
        }
        else
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x, 0.05f), Mathf.Lerp(transform.position.y, bossPoint01.transform.position.y, 0.05f), transform.position.z);
        }

        // Guard sets the hand angles outright to 45 and -45 degrees and eases the hands to 0.5
        // units out and 1.9 below the body. Without guard, the hands ease to 1.4 out and 1.6
        // below, and LerpAngle eases their angles back to 0 the short way round.
        if (guard)
        {
            handL.transform.position = new Vector3(Mathf.Lerp(handL.transform.position.x, transform.position.x - 0.5f, 0.05f), Mathf.Lerp(handL.transform.position.y, transform.position.y - 1.9f, 0.05f), handL.transform.position.z);
            handR.transform.position = new Vector3(Mathf.Lerp(handR.transform.position.x, transform.position.x + 0.5f, 0.05f), Mathf.Lerp(handR.transform.position.y, transform.position.y - 1.9f, 0.05f), handR.transform.position.z);
            handL.transform.localEulerAngles = new Vector3(handL.transform.rotation.x, handL.transform.rotation.y, 45);
            handR.transform.localEulerAngles = new Vector3(handR.transform.rotation.x, handR.transform.rotation.y, -45);
        }
        else
        {
            handL.transform.position = new Vector3(Mathf.Lerp(handL.transform.position.x, transform.position.x - 1.4f, 0.05f), Mathf.Lerp(handL.transform.position.y, transform.position.y - 1.6f, 0.05f), handL.transform.position.z);
            handR.transform.position = new Vector3(Mathf.Lerp(handR.transform.position.x, transform.position.x + 1.4f, 0.05f), Mathf.Lerp(handR.transform.position.y, transform.position.y - 1.6f, 0.05f), handR.transform.position.z);

            handL.transform.localEulerAngles = new Vector3(handL.transform.localEulerAngles.x, handL.transform.localEulerAngles.y, Mathf.LerpAngle(handL.transform.localEulerAngles.z, 0, 0.05f));
            handR.transform.localEulerAngles = new Vector3(handR.transform.localEulerAngles.x, handR.transform.localEulerAngles.y, Mathf.LerpAngle(handR.transform.localEulerAngles.z, 0, 0.05f));
        }

        //tremble
        if (tremble)
        {
            // Each axis gets a fresh random offset of up to trembleAmount on every step, so the
            // shake is undone only by the easing above on later steps.
            transform.position = new Vector3(transform.position.x + Random.Range(-trembleAmount, trembleAmount), transform.position.y + Random.Range(-trembleAmount, trembleAmount), transform.position.z);
        }

        //hit
        if (hit)
        {

            // hitCounter is 0 only on the first step of a flash, so several collisions during one
            // flash count once toward the combo. At the 0.02 s step, hitCounter goes 1.2, 2.4 and
            // 3.6 with a grey tint. At 4.8, a dropPoints instance spawns within 1 unit to either
            // side and 1 below, the colour resets and hit clears.
            if (hitCounter == 0) comboHitCounter++;
            if (comboHitCounter == 20)
            {
                player1.GetComponent<player1>().comboBarCounter = 60;
                comboHitCounter = 0;
            }

            // Raised on every step of the flash, not just once per hit.
            player1.GetComponent<player1>().hitSoundTrig = true;
            hitCounter += Time.deltaTime * 60;

            if (hitCounter < 4)
            {
                this.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
            }
            else
            {
                var dropPointsInstance = Instantiate(dropPoints, transform.position + Vector3.right * Random.Range(-1f, 1f) + Vector3.down * 1, transform.rotation);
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
            // Scream is true while counter mod 19 is below 10, about half of each 19-unit cycle.
            // The sprite is picked at the top of FixedUpdate, so it shows the change on the next
            // step.
            if (counter % 19 < 10)
            {
                scream = true;
            }
            else
            {
                scream = false;
            }
        }


        //rotation
        if (rotation01)
        {
            // Spin adds a fixed number of degrees per step, not scaled by time. Turning spin off
            // snaps the offset back to 0.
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

        //calc para onde o shooter vai apontado - apontado para o player
        Vector3 targetDir = player1.transform.position - transform.position;
        //sign

        float sign;
        // Vector2.Angle returns only 0 to 180 degrees, so whether the player is above or below
        // picks the sign and gives the target's full bearing θ.
        if (this.player1.transform.position.y < transform.position.y)
        {
            sign = -1f;
        }
        else
        {
            sign = 1f;
        }


        // Setting z to 90 + θ turns the shooter's local down onto θ, so volleys head at the player
        // before spin and zigzag are added. For a player straight below, θ is -90 and z is 0.
        shooter01.transform.localEulerAngles = new Vector3(shooter01.transform.rotation.x, shooter01.transform.rotation.y, (90 + (Vector2.Angle(Vector2.right, targetDir) * sign) + rotationZ01 + zigzagApply01));
        shooter02.transform.localEulerAngles = new Vector3(shooter02.transform.rotation.x, shooter02.transform.rotation.y, (90 + (Vector2.Angle(Vector2.right, targetDir) * sign) + rotationZ02 + zigzagApply02));

        //COUNTER CONTROL

        if (!dead)
        {
            // Counter advances only while bossPoint01 is less than 2 units above movePoint;
            // otherwise the whole fight timeline holds still.
            distanceToBoss = bossPoint01.transform.position.y - movePoint.transform.position.y;

            if (distanceToBoss < 2f)
            {
                counter += Time.deltaTime * 60;


                if (counter > 120 && counter < 200)
                {
                    // Life eases 15% per step toward lifeDuration, and the boss and hands fade
                    // from black to white by life/lifeDuration. Starting from 1, life passes 3999
                    // after about 51 steps, inside the roughly 66 steps the 80-unit window lasts
                    // at the default fixed step.
                    life = Mathf.Lerp(life, lifeDuration, 0.15f);
                    this.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.white, life / lifeDuration);
                    handL.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.white, life / lifeDuration);
                    handR.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.black, Color.white, life / lifeDuration);
                }

                if (counter > 120)
                {
                    // Health bar width is life/lifeDuration, refreshed only while the distance
                    // gate above holds.
                    healthBar.GetComponent<RectTransform>().localScale = new Vector3(life / lifeDuration, 1, 2);
                }
            }

            // These intro windows read counter, which moves only inside the gate. "warning!" shows
            // while counter is between 0 and 80, the intro clip starts in the 50-52 window, and
            // the text clears between 81 and 84.
            if (counter > 0 && counter < 80)
            {
                text.text = "warning!";
            }

            if (counter > 50 && counter < 52)
            {
                // Turning off looping and stopping ends whatever clip the source was playing
                // before the one-shot intro.
                audio.loop = false;
                audio.Stop();
                audio.PlayOneShot(bossIntro, 1f);
            }
            if (counter > 81 && counter < 84)
            {
                text.text = string.Empty;
            }



            if (counter > 2500)
            {
                // Wrapping to 201 instead of 0 skips the intro and refill, so the phases repeat
                // from phase 1 with life as it stands.
                counter = 201;
            }



        }

        if (dead)
        {
            // The counter-control block above is skipped once dead is set. Counter is forced back
            // to one step's worth, which keeps every later step in the idle branch of the phase
            // selection.
            player1.GetComponent<player1>().deadBoss = true;

            counter = 0;
            counter += Time.deltaTime * 60;


            zigzagMoveX = false;
            zigzagMoveY = false;
            kamikaze = false;
            guard = false;
            scream = true;

            deadCounter++;

            // Black on 2 of every 8 steps, when deadCounter mod 8 is 0 or 1, and white otherwise.
            if (deadCounter % 8 > 1)
            {
                this.GetComponent<SpriteRenderer>().color = Color.white;
                handL.GetComponent<SpriteRenderer>().color = Color.white;
                handR.GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                this.GetComponent<SpriteRenderer>().color = Color.black;
                handL.GetComponent<SpriteRenderer>().color = Color.black;
                handR.GetComponent<SpriteRenderer>().color = Color.black;
            }


            //shake

            if (deadCounter < 100)
            {

                // For steps 1 to 99 the colliders are off, so no further hits land. The hands ease
                // to 1.3 units either side, and the boss drifts 2% per step toward the player's x
                // with up to 0.1 units of random jitter on x and y.
                laugh = true;
                healthBar.GetComponent<RectTransform>().localScale = new Vector2(life / 300, 0);

                GameObject.FindGameObjectWithTag("boss").GetComponent<BoxCollider2D>().enabled = false;
                handL.GetComponent<BoxCollider2D>().enabled = false;
                handR.GetComponent<BoxCollider2D>().enabled = false;

                handL.transform.position = new Vector3(Mathf.Lerp(handL.transform.position.x, transform.position.x - 1.3f, 0.05f), Mathf.Lerp(handL.transform.position.y, bossPoint01.transform.position.y - 1.6f, 0.05f), handL.transform.position.z);
                handR.transform.position = new Vector3(Mathf.Lerp(handR.transform.position.x, transform.position.x + 1.3f, 0.05f), Mathf.Lerp(handR.transform.position.y, bossPoint01.transform.position.y - 1.6f, 0.05f), handR.transform.position.z);

                handL.transform.localEulerAngles = new Vector3(handL.transform.localEulerAngles.x, handL.transform.localEulerAngles.y, Mathf.LerpAngle(handL.transform.localEulerAngles.z, 0, 0.05f));
                handR.transform.localEulerAngles = new Vector3(handR.transform.localEulerAngles.x, handR.transform.localEulerAngles.y, Mathf.LerpAngle(handR.transform.localEulerAngles.z, 0, 0.05f));

                transform.position = new Vector3(Mathf.Lerp(transform.position.x, player1.transform.position.x, 0.02f) + Random.Range(-0.1f, 0.1f), Mathf.Lerp(transform.position.y, bossPoint01.transform.position.y, 0.02f) + Random.Range(-0.1f, 0.1f), bossPoint01.transform.position.z * Random.Range(-0.1f, 0.1f));
            }

            //SHAKE AND CRASH
            if (deadCounter > 49 && deadCounter < 100)
            {

                // deadCounter holds whole numbers, so this equality holds on exactly one step and
                // the 400 particles spawn once.
                if (deadCounter == 50)
                {
                    for (int i = 0; i < 400; i++)
                    {
                        var explosionFinalInstance = Instantiate(finalExplosionParticle, transform.position, transform.rotation);
                        explosionFinalInstance.transform.localScale = new Vector3(1, 1, 1) * 0.5f;
                    }
                }


                // From step 50 to 99 the camera shakes and the boss and hands stay hidden. Bombs
                // spawn where deadCounter is a multiple of 5 (50, 55, up to 95, ten in all),
                // within 1.5 units of the boss on x and y.
                camera.GetComponent<camera>().bossShake = true;

                this.GetComponent<Renderer>().enabled = false;
                handL.GetComponent<Renderer>().enabled = false;
                handR.GetComponent<Renderer>().enabled = false;

                //explosions

                if (deadCounter % 5 < 1)
                {
                    Instantiate(bomba, transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.5f, 1.5f), transform.position.z), transform.rotation);
                }

            }
        }


    }
}
