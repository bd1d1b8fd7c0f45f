/*
 * Moves the view camera toward movePoint each physics step and applies a short shake when
 * bossShake is set. It also sets rotation, canvas rotation and field of view from
 * start_controller.tateMode. Update and LateUpdate track the boss's height relative to movePoint
 * and expose bossMode when the boss is near or below it. Start must find Player1, movePoint, the
 * boss-tagged object and Canvas/Canvas, and it caches that canvas's original scale.
 */
using UnityEngine;

public class camera : MonoBehaviour {

    private GameObject player1;
    private GameObject boss;
    private GameObject movePoint;
    public Vector3 minCameraPos;
    public Vector3 maxCameraPos;
    private Vector3 midPoint;
    public Vector3 shotDirection;
    public bool bounds;
    private float player1PreviousPosition;
    private int counter;
    public float distanceToBoss;
    private bool bulletRush;
    public bool bossMode;
    public float camSpeed;
    public float camSpeedSteady;
    private float damping;
    public bool shake;
    private int shakeCounter;
    public bool bossShake;
    public int bossShakeCounter;
    private float shakeRange = 0.1f;
    private float distancePlayerBoss;
    private GameObject canvasRot;
    private Vector3 size;

	void Awake ()
	{
	}

	void Start ()
    {
        player1 = GameObject.Find("Player1");
        movePoint = GameObject.Find("movePoint");
        boss = GameObject.FindGameObjectWithTag("boss");
        canvasRot = GameObject.Find("Canvas/Canvas");
        // The original canvas scale is kept so mode 0 can restore it after a rotated mode has
        // enlarged it.
        size = canvasRot.GetComponent<Transform>().localScale;
	}


	void Update ()
    {
        distanceToBoss = boss.transform.position.y - movePoint.transform.position.y;
        distancePlayerBoss = Vector3.Distance(boss.transform.position, player1.transform.position);
        bulletRush = player1.GetComponent<player1>().bulletRush;
	}

    void FixedUpdate()
    {

        shake = player1.GetComponent<player1>().shake;
        if (shake )
        {
            shakeCounter ++;
            
        }
        else
        {
            shakeCounter = 0;
        }
        

        
        if (bossShake)
        {
            bossShakeCounter++;
            // Each step the counter rises, and only even counts from 2 to 28 move the camera,
            // giving 14 jolts. At 30, bossShake is cleared and the else branch below resets the
            // counter.
            if (bossShakeCounter < 30)
            {
                if (bossShakeCounter % 2 < 1)
                {
                    // Lerp from 0 with 0.7 scales each random offset, so each axis jumps by at
                    // most plus or minus 0.07. The follow lerp below starts from this shaken
                    // position, so the offset fades over the next steps.
                    transform.position = new Vector3(transform.position.x + Mathf.Lerp(0, UnityEngine.Random.Range(-shakeRange, shakeRange), 0.7f), transform.position.y + Mathf.Lerp(0, UnityEngine.Random.Range(-shakeRange, shakeRange), 0.7f), transform.position.z + Mathf.Lerp(0, UnityEngine.Random.Range(-shakeRange, shakeRange), 0.7f));
                }
            }
            else
                bossShake = false;
        }
        else
        {
        bossShakeCounter = 0;
        }

        // Inside FixedUpdate, Time.deltaTime is the fixed timestep, so these values are a per-step
        // distance rather than a per-frame one.
        camSpeed = Time.deltaTime * 4;
       camSpeedSteady = Time.deltaTime * 4;

        
        // Mode 1 turns the camera +90 degrees and mode 2 turns it -90 degrees. The canvas turns
        // the opposite way and grows 1.79 times. Any other value leaves the current rotation and
        // scale as they are.
        if (start_controller.tateMode == 0)
        {
            transform.localEulerAngles = new Vector3(0, 0, 0);

            canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
            canvasRot.GetComponent<Transform>().localScale =  size;
        }
        else if (start_controller.tateMode == 1)
        {
            transform.localEulerAngles = new Vector3(0, 0, 90);
            canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, -90);
            canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
        }

        else if (start_controller.tateMode == 2)
        {
            transform.localEulerAngles = new Vector3(0, 0, -90);
            canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 90);
            canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
        }

       if (start_controller.tateMode == 0)
       {


           // X moves 20 percent of the way toward one fifth of movePoint's x each step, y moves 5
           // percent toward movePoint's y, and z is fixed at -8.5. For example, with movePoint x
           // at 5, the target x is 1.
           transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x / 5, 0.2f), Mathf.Lerp(transform.position.y, movePoint.transform.position.y, 0.05f), -8.5f);

           Camera.main.fieldOfView = 60;
       }
       else
       {
           transform.position = new Vector3(Mathf.Lerp(transform.position.x, movePoint.transform.position.x / 5, 0.2f), Mathf.Lerp(transform.position.y, movePoint.transform.position.y, 0.05f), -8.5f);
          Camera.main.fieldOfView = 36;
       }

    }
    void LateUpdate()
    {
        // bossMode is true when the boss is 2 units or less above movePoint, including any
        // position below it.
        if (distanceToBoss > 2)
        {
            bossMode = false;
        }
        else
        {
            bossMode = true;
        }
    }
}
