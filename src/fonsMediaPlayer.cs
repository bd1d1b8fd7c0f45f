/*
 * Drives a final-boss backdrop that matches fonsFinalBoss step for step. Start spawns a 20 by 20
 * grid of piece copies at z -10 and fades the fadeinout image out. Update counts autoModeCounter
 * while the boss's player1 component is not dead and scrolls the credits canvas up to y 370. A Y
 * press starts a fade to black and, 160 frames later, raises start_controller.stage and loads that
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public     class  fonsMediaPlayer : MonoBehaviour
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

        // The grid starts numX and numY units below this object and is spaced 2 units apart, so 20
        // steps cover -20 to +18 on each axis.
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

        // These Find calls replace whatever was assigned in the inspector, so the scene must hold
        // objects at these exact paths.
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

        if (fadeOut == true)
        {
            GameObject.Find("Canvas/fadeinout").GetComponent<Image>().CrossFadeAlpha(1, 1f, false);

            fadeOutCounter++;

            // The count is in frames, so at 60 frames per second the fade-out lasts about 2.7
            // seconds before the load.
            if (fadeOutCounter == 160)
            {
                start_controller.stage++;
                Application.LoadLevel(start_controller.stage);
            }
        }

        Vector3 tmpPosition = canvas.transform.position;

        // Because the test comes before the move, the canvas can end one step above 370.
        if (tmpPosition.y < 370)
        {
            canvas.transform.position = new Vector3(canvas.transform.position.x, canvas.transform.position.y + Time.deltaTime*30f, canvas.transform.position.z);
        }

        if (Input.GetButtonDown("Y"))
        {
            fadeOut = true;
        }

    }

}
