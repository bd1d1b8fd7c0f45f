/*
 * Handles the player ship: it fixes the target frame rate at 60, keeps the ship inside a box that
 * moves with movePoint when bounds is set, and fires bullets while Fire1 is held. Start must find
 * the movePoint-tagged object before Update clamps against it.
 */
using UnityEngine;
using UnityEngine.UI;

public class control : MonoBehaviour {

	public AudioClip jumpSound;

    public GameObject movePoint;
    private bool usingLeft;
    private bool usingLeftStop;

    private bool usingRight;
    private bool usingRightStop;


  private bool usingUp;
  private bool usingUpStop;
    private bool usingDown;
    private bool usingDownStop;
    private float posX;
    private float posY;
    private bool up;
    private bool down;
    private bool left;
    private bool right;
    private bool jump = true;
    private int jumpCounter;
    private int bulletCounter;
    private float velocitat = 2f;

    private int speed;

  

    private Rigidbody2D rb;
    private Animator anim;



    public Vector3 minCameraPos;
    public Vector3 maxCameraPos;
    public bool bounds;
    public Rigidbody2D projectile;

	// Use this for initialization
	void Awake ()
	{
        Application.targetFrameRate = 60;
	}

	void Start ()
	{
        movePoint = GameObject.FindGameObjectWithTag("movePoint");

   rb = gameObject.GetComponent<Rigidbody2D>();
   anim = gameObject.GetComponent<Animator>();
   }

	// Update is called once per frame
	void Update()
	{

		posX = Input.GetAxis("Horizontal");
		posY = Input.GetAxis ("Vertical");

            if (bounds)
            {
                // The limits are offsets from movePoint. Example: with movePoint x at 10,
                // minCameraPos.x at -3 and maxCameraPos.x at 3, x is held between 7 and 13.
                transform.position = new Vector3(Mathf.Clamp(transform.position.x, movePoint.transform.position.x + minCameraPos.x, movePoint.transform.position.x + maxCameraPos.x),
                                               Mathf.Clamp(transform.position.y, movePoint.transform.position.y + minCameraPos.y, movePoint.transform.position.y + maxCameraPos.y), transform.position.z);
            }
       if (Input.GetButton("Fire1"))
        {
            // The counter advances once per frame while the button is held, so a shot fires every
            // 4th frame, or 15 per second at 60 fps. It keeps its value on release, so the next
            // press can fire sooner.
            bulletCounter++;
            if (bulletCounter >= 4)
            {
                bulletCounter = 0;
                Rigidbody2D bulletIns = Instantiate(projectile, transform.position + Vector3.up*0.05f, transform.rotation);
                // TransformDirection turns the upward speed of 4 into the ship's own up direction,
                // so the shots follow the ship's rotation.
                bulletIns.velocity = transform.TransformDirection(Vector2.up * 4f);
            }

        }
	}
}
