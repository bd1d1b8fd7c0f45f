/*
 * Plays the intro ship flight. On start it sets the side panels' alpha, lays out the camera and
 * inner canvas for the current tateMode, and fades in over 3 seconds. Each fixed tick shrinks the
 * ship and lifts it by a step proportional to its size. The screen fades out from tick 320 and the
 * stage scene loads at 500. The shot button or the skip button sets skip, which fades out in half
 * a second and loads the stage 60 ticks later.
 */
using UnityEngine;
using UnityEngine.UI;

public     class  intro2 : MonoBehaviour
{


    int counter = 0;

    public GameObject ship;
    public Image    fadeInOut;
    public Button   next;
    bool            skip;

    int             skipCounter;

	private  GameObject camera;
	public GameObject canvasRot;

	Vector3 size;

	public Image	panelL;
	public Image	panelR;

	/// <summary>
	/// The ship scale starts at 1 and shrinks by 0.001 per tick, so it is about 0.5 when the scene
	/// loads at tick 500.
	/// </summary>
	float shipSize = 1f;

    // Use this for initialization
    void Start ()
    {

		if (start_controller.tateMode > 0)
		{


		}

		panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
		panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();

		panelL.color = new Color(panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color(panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);


		canvasRot = GameObject.Find("Canvas/Canvas");

		camera = GameObject.Find("Main Camera");

		size = new Vector3(1, 1, 1);

		// Mode 0 keeps the view upright and matches the canvas to height. Modes 1 and 2 roll the
		// camera by +90 or -90 degrees, turn the inner canvas the opposite way and scale it by
		// 1.79. Other values leave the scene as built.
		if (start_controller.tateMode == 0)
		{
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -6f);
			camera.transform.localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localScale = size;
		}
		else
		if (start_controller.tateMode == 1)
		{
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3.2f);
			camera.transform.localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}
		else
		if (start_controller.tateMode == 2)
		{
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3.2f);
			camera.transform.localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}

        fadeInOut.GetComponent<Image>().CrossFadeAlpha(0, 3, false);
        // Clicking the button only sets skip, so the fade and delayed load run from FixedUpdate.
        next.onClick.AddListener(TaskOnClick);


    }

    bool shotDown;
    void Update()
    {
        if (Input.GetButtonDown("shot")) shotDown = true;
    }

    void FixedUpdate()
    {
        if (shotDown)
        {
            skip = true;
        }
        shotDown = false;

		counter++;

		// The condition also guards shipSize, which stops shrinking once it is no longer positive.
		if (counter > 0 && counter < 1000)
		{
			if (shipSize > 0)
			{
				shipSize -= 0.001f;
			}

			ship.GetComponent<Transform>().localScale = new Vector3(shipSize, shipSize, 1);
			// The rise per tick is shipSize/80, so the ship climbs 0.0125 units at first and slows as
			// it shrinks.
			ship.transform.position = new Vector3(ship.transform.position.x, ship.transform.position.y + shipSize/80f, ship.transform.position.z);
		}

        if (counter == 320)
        {
            fadeInOut.GetComponent<Image>().CrossFadeAlpha(1, 3, false);
        }

        if (counter == 500)
        {
            Application.LoadLevel("stage");
        }

        // Skip runs alongside the normal timeline, and whichever load comes first wins. For
        // example, skipping at tick 450 would load at tick 511, but the timed load at 500 comes
        // first.
        if (skip)
        {
			fadeInOut.GetComponent<Image>().CrossFadeAlpha(1, 0.5f, false);
			skipCounter++;
            if (skipCounter>60)
            {
                Application.LoadLevel("stage");
            }
        }
    }


    void TaskOnClick()
    {
        skip = true;
    }
}
