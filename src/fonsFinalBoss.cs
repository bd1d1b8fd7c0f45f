/*
 * Runs the final-boss backdrop. On start it lays a 20 by 20 grid of piece copies behind the scene
 * and fades the fadeinout image to clear. Each frame it scrolls the credits canvas upward until
 * its y reaches 370. Pressing Y starts a fade to black, and 160 frames later it raises the shared
 * start_controller.stage and loads that scene index. The boss object must carry a player1
 * component, whose dead flag decides whether autoModeCounter keeps counting.
 */
using UnityEngine;
using UnityEngine.UI;

public     class  fonsFinalBoss : MonoBehaviour
{
    
    public GameObject		piece;
    public GameObject		piece2;
    public GameObject		player1;
    public GameObject		movePoint;
    public GameObject		boss;
    public GameObject		canvas;
    public GameObject		canvasFade;

    private GameObject		camera;
    public Text				TextCredits;

    private int				x;
    private int				y;


    private float				posX = 2;
    private float				posY = 2;

    private int				numX = 20;
    private int				numY = 20;

    private int				counter;

    private int				lowCounter;
    private int				basePoint;

    private float			camSpeed;


    private bool			bossMode;
    private int				screenShotCounter;

    public int				autoModeCounter;
    public bool				autoMode = true;

    private bool			fadeOut;
    private int				fadeOutCounter;

    public Rigidbody2D		missile;


    private int				colorCounter;
    private int				colorCounter2;
    private int				colorCounter3;
    private	float			randomColor;

    public GameObject[]		pieces;
    public GameObject[]		pieces2;

    void    Start()
    {

        // The outer index sets the x offset and the inner one the y offset, both in steps of 2
        // starting numX and numY units below this object's position. With 20 steps each, the grid
        // spans from -20 to +18 around it, at z -10.
        for (int x = 0; x < numX; x++)
        {
            for (int y = 0; y < numY; y++)
            {

                Instantiate(
                    piece,
                    new Vector3(-numX + transform.position.x + posX * x, -numY + transform.position.y + posY * y, -10.0f),
                    transform.rotation * Quaternion.Euler(0, 0,0));
            }
        }

        canvasFade = GameObject.Find("Canvas/Image");


        this.camera = GameObject.Find("Main Camera");
        pieces = GameObject.FindGameObjectsWithTag("piece");

        autoMode = true;

        player1 = GameObject.Find("Player1");

        GameObject.Find("Canvas/fadeinout").GetComponent<Image>().CrossFadeAlpha(0, 2f, true);

    }

    // Update is called once per frame
    void Update()
    {


        if (boss.GetComponent<player1>().dead == false)
        {
            autoModeCounter++;
        }

        // Once set, fadeOut is never cleared, so the fade call and the counter run every frame
        // until the scene changes.
        if (fadeOut == true)
        {
            GameObject.Find("Canvas/fadeinout").GetComponent<Image>().CrossFadeAlpha(1, 1f, false);

            fadeOutCounter++;

            // The wait is counted in frames, not seconds, so it scales with frame rate. The
            // equality test fires once because the counter keeps climbing past 160.
            if (fadeOutCounter == 160)
            {
                // start_controller.stage is static, so the raised value outlives this scene and
                // serves as the build index passed to LoadLevel.
                start_controller.stage++;
                Application.LoadLevel(start_controller.stage);
            }
        }

        Vector3 tmpPosition = canvas.transform.position;

        // The check runs before the move, so the last step can carry y a little past 370 before
        // scrolling stops.
        if (tmpPosition.y < 370)
        {
            // The rise is 30 units per second whatever the frame rate, because it is scaled by
            // Time.deltaTime.
            canvas.transform.position = new Vector3(canvas.transform.position.x, canvas.transform.position.y + Time.deltaTime*30f, canvas.transform.position.z);
        }

        if (Input.GetButtonDown("Y"))
        {
            fadeOut = true;
        }

    }

}
