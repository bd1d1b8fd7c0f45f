/*
 * Plays the mission-briefing cutscene between two portraits. On start it lays out the canvas,
 * camera and parallax plane for the current tateMode and fades in. After that, FixedUpdate drives
 * everything from one tick counter. A new sentence starts every 225 ticks, and the speaker's
 * portrait flaps its mouth with voice blips. The last sentence, or the skip button through
 * TaskOnClick, clears text and resets counter, which starts the outro: the button hides, the
 * screen fades with a slowed sound, the ship rises, and the stage scene loads at tick 300.
 */
using UnityEngine;
using UnityEngine.UI;

public     class  intermig : MonoBehaviour
{

    public Image    fadeInOut;
	public Text		character1;
	public Text		character2;
    public Button   next;      
	public GameObject ship;

	AudioSource audio;
	public AudioClip start;
	public AudioClip char1;
	public AudioClip char2;
	public AudioClip skip;

    /// <summary>
    /// These portrait objects have their Image sprite swapped to animate the mouth and their Y
    /// scale changed to open or close them.
    /// </summary>
    public GameObject character1GO;
    public GameObject character2GO;

    /// <summary>
    /// Sprite 1 is the resting frame and sprite 2 the talking frame. character2Sprite3 is used only
    /// for the skip reply.
    /// </summary>
    public Sprite character1Sprite1;
    public Sprite character1Sprite2;
    public Sprite character1Sprite3;

    public Sprite character2Sprite1;
    public Sprite character2Sprite2;
    public Sprite character2Sprite3;

    /// <summary>
    /// Picks whose text and mouth animation are shown. FixedUpdate sets it from counter, and
    /// sentences 11 and 12 force it false.
    /// </summary>
    private bool talk;
    /// <summary>
    /// The current vertical scales of the two portraits step by 0.05 per tick between 0 and about
    /// 1.
    /// </summary>
    private float sizeY1;
    private float sizeY2;

    /// <summary>
    /// The current line index rises by one each time counter hits a multiple of 225 after tick 200.
    /// At 0, no line is shown.
    /// </summary>
    private int sentence;

    /// <summary>
    /// While true, a portrait opens. Clearing it closes that portrait at the end of the dialogue or
    /// on skip.
    /// </summary>
    bool    openScreen1 = true;
    bool    openScreen2 = true;


    /// <summary>
    /// Set after the first click so the skip effect runs only once.
    /// </summary>
    private bool clickStop;

    /// <summary>
    /// counter starts at 200, so both opening checks (above 150 and above 200) already pass on the
    /// first tick and both portraits open together.
    /// </summary>
    public int counter = 200;

    /// <summary>
    /// True while the dialogue runs. False switches FixedUpdate to the outro branch.
    /// </summary>
    private bool text = true;

	public Image	panelL;
	public Image	panelR;

	public GameObject canvasRot;
	GameObject camera;

	public GameObject paralax;

	Vector3 size;


    // Use this for initialization
    void Start()
    {
		// These lookups override inspector values, so the scene must contain objects at
		// Canvas/Canvas, Main Camera and Plane.
		canvasRot = GameObject.Find("Canvas/Canvas");

		camera = GameObject.Find("Main Camera");

		paralax = GameObject.Find("Plane");

		size = new Vector3(1, 1, 1);

		if (start_controller.tateMode > 0)
		{


		}

		panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>();
		panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>();

		// Only the alpha of the side panels changes, taken from start_controller.panelAlpha. The
		// r, g and b channels are kept.
		panelL.color = new Color(panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color(panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);

		// Mode 0 keeps the view upright and matches the canvas to height. Modes 1 and 2 roll the
		// camera by +90 or -90 degrees, turn the inner canvas the opposite way, scale it by 1.79
		// and move the camera and plane closer. Any other value leaves the scene as built.
		if (start_controller.tateMode == 0)
		{
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
			paralax.transform.position = new Vector3(paralax.transform.position.x, paralax.transform.position.y, -4f);
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -7.2f);
			camera.transform.localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localScale = size;
		}
		else
		if (start_controller.tateMode == 1)
		{
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			paralax.transform.position = new Vector3(paralax.transform.position.x, paralax.transform.position.y, -1.3f);
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3f);
			camera.transform.localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}
		else
		if (start_controller.tateMode == 2)
		{
			GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0f;
			paralax.transform.position = new Vector3(paralax.transform.position.x, paralax.transform.position.y, -1.3f);
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3f);
			camera.transform.localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}

        // CrossFadeAlpha tweens the image's canvas renderer to transparent over 4 seconds without
        // touching the Image color field.
        fadeInOut.GetComponent<Image>().CrossFadeAlpha(0f, 4f, false);

        next.onClick.AddListener(TaskOnClick);
        // The button is wired now but starts hidden and disabled. FixedUpdate shows it when
        // counter reaches 300, 100 ticks into the dialogue, and hides it again 50 ticks into the
        // outro.
        next.interactable = false;
        next.GetComponent<Image>().enabled = false;
        next.GetComponentInChildren<Text>().enabled = false;

		audio = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    bool shotDown;
    void Update()
    {
        if (Input.GetButtonDown("shot")) shotDown = true;
        // Any mouse button press re-selects the skip button, which keeps it the selected UI
        // element even after clicks elsewhere.
        if (Input.GetMouseButtonDown(0) ||
            Input.GetMouseButtonDown(1) ||
            Input.GetMouseButtonDown(2))
        {
            next.Select();
        }
    }



    void FixedUpdate()
    {
        // One counter drives the whole scene in fixed ticks. Resetting it to 0 at the outro makes
        // the outro thresholds of 50, 100 and 300 count from that moment.
        counter++;


        if (openScreen1)
        {
            // At 0.05 per tick, a portrait opens in about 20 ticks and stops at the first value
            // not below 1.
            if (counter > 150 && sizeY1 < 1)
            {
                sizeY1 += 0.05f;
            }
        }
        else
        {
            // While closing, portrait 1 is held on its resting sprite.
            character1GO.GetComponent<Image>().sprite = character1Sprite1;
            if (sizeY1 > 0)
            {
                sizeY1 -= 0.05f;
            }
        }

        if (openScreen2)
        {
            if (counter > 200 && sizeY2 < 1)
            {
                sizeY2 += 0.05f;
            }
        }
        else if (sizeY2 > 0)
        {
            sizeY2 -= 0.05f;
        }

        // Scaling only Y makes each portrait open and close vertically about its pivot.
        character1GO.GetComponent<Transform>().localScale = new Vector3(1, sizeY1, 1);
        character2GO.GetComponent<Transform>().localScale = new Vector3(1, sizeY2, 1);


        if (counter > 200)
        { 
            // counter starts at 200, so the first multiple of 225 arrives after 25 ticks and
            // sentence 1 appears. Each later sentence follows 225 ticks apart; for example,
            // sentence 3 starts at tick 675.
            if (counter % 225 == 0)
            {
                sentence++;
            }

            if (counter % 225 < 225 - 75)
            {
                talk = true;
            } else {
                talk = false;
            }
        }

        if (text)
        {

            // The commander's line goes in character1 while character2 is cleared.
            if (talk)
            {
                character2.text = string.Empty;

                if (sentence == 1)
                {
					character1.text = "commander here,\nan update regarding\nyour mission";
                }
                else if (sentence == 2)
                {
					character1.text = "seems like someone\nis creating a giant\nrobot factory here";
                }
                else if (sentence == 3)
                {
					character1.text = "a factory as big\nas the whole planet!";
                }
                else if (sentence == 4)
                {
					character1.text = "they intend to\nbuild a massive army";
                }
                else if (sentence == 5)
                {
					character1.text = "an army that will bring\ndeath and destruction\nupon the universe";
                }
                else if (sentence == 6)
                {
					character1.text = "who knows what kind of\natrocities this consciousless\narmy is capable of";
                }
                else if (sentence == 7)
                {
					character1.text = "but we are still on time,\nwe need to stop this\nbefore it's too late";
                }
                else if (sentence == 8)
                {
					character1.text = "the fate of the whole\ngalaxy is in your\ntiny hamster hands";
                }
                else if (sentence == 9)
                {
					character1.text = "keep going,\nwe need to discover\nwho is behind this";
                }
                else if (sentence == 10)
                {
					character1.text = "this must be\nthe creation\nof an evil mind...";
                }
                else if (sentence == 11)
                {
                    // On sentence 11 the pilot replies. Clearing talk every tick makes the mouth
                    // animation below run for character2 instead.
                    talk = false;
                    character1.text = string.Empty;
                    character2.text = "roger that sir!";
                }
                else if (sentence == 12)
                {
                    // Sentence 12 ends the dialogue. With counter at 0 and text false, the next
                    // tick runs the outro branch and portrait 1 starts closing.
                    talk = false;
                    counter = 0;
                    text = false;
                    openScreen1 = false;
               
                }
            }
            else
            {
                character1.text = string.Empty;

                if (sentence == 1)
                {
                    character2.text = string.Empty;
                }
                else if (sentence == 2)
                {
                    character2.text = "Ye...";
                }
                else if (sentence == 3)
                {
                    character2.text = "Aha...";
                }
                else if (sentence == 4)
                {
                    character2.text = "roger that!";
                }
                else if (sentence == 5)
                {
                    character2.text = "I will do\nmy best sir";
                }
                else if (sentence == 6)
                {
                    character2.text = "yeah sure";
                }
                else if (sentence == 7)
                {
                    character2.text = "easy peasy";
                }
                else if (sentence == 8)
                {
                    character2.text = "oki doki";
                }
                else if (sentence == 9)
                {
                    character2.text = "why?";
                }
                else if (sentence == 10)
                {
                    character2.text = "oh, I see...";
                }
                else if (sentence == 14)
                {
                    counter = 0;
                    text = false;
                    openScreen1 = false;
                }
            }
        }
        else if (text == false)
        {

			

            character1.text = string.Empty;

            // The outro timeline is counted in ticks since the reset: at 50 the skip button hides,
            // and at 100 a 4-second fade to black starts with the start clip at pitch 0.3. After
            // 100 the ship rises and portrait 2 closes, and at 300 the stage scene loads.
            if (counter == 50)
            {
                next.interactable = false;
                next.GetComponent<Image>().enabled = false;
                next.GetComponentInChildren<Text>().enabled = false;
            }

            if (counter == 100)
            {
                fadeInOut.GetComponent<Image>().CrossFadeAlpha(1f, 4f, false);

				audio.clip = start;
				audio.pitch = 0.3f;

				audio.Play();
            }

            if (counter > 100)
            {
                character2.text = string.Empty;

                openScreen2 = false;
				// Each tick the lerp moves y 5% of the way toward a point 2 units higher, a steady
				// rise of 0.1 units per tick, while x stays where it is.
				ship.transform.position = new Vector3(Mathf.Lerp(ship.transform.position.x, ship.transform.position.x, 0.03f), Mathf.Lerp(ship.transform.position.y, ship.transform.position.y + 2f, 0.05f), ship.transform.position.z);

            }

            if (counter == 300)
            {
                Application.LoadLevel("stage");
            }

        }

        if (text)
        {
            // The mouth animation starts once the first sentence is showing. The current speaker
            // flaps while the other portrait is held on sprite 1.
            if (counter > 225)
            {


                if (talk)
                {
                    character2GO.GetComponent<Image>().sprite = character2Sprite1;

                    // Random.Range with ints never returns 5, so results 3 and 4 (a 2 in 5 chance)
                    // keep the mouth closed this tick. Otherwise the sprite can change only on
                    // ticks divisible by 6.
                    if (UnityEngine.Random.Range(0, 5) > 2)
                    {
                        character1GO.GetComponent<Image>().sprite = character1Sprite1;
                    }
                    else
                    {
                        if (counter % 6 == 0)
                        {
                            if (counter % 2 > 0)
                            {
                                character1GO.GetComponent<Image>().sprite = character1Sprite1;
                            }
                            else
                            {
                                character1GO.GetComponent<Image>().sprite = character1Sprite2;
							
								// Each commander blip gets a pitch between 0.7 and 0.8 and each
								// pilot blip between 1.0 and 1.1, which keeps the two voices
								// distinct. PlayOneShot lets the blips overlap.
								audio.pitch = UnityEngine.Random.Range(0.7f, 0.8f);
                                audio.PlayOneShot(char1, 1f);
                            }
                        }
                    }
                }
                else if (talk == false)
                {

					

                    character1GO.GetComponent<Image>().sprite = character1Sprite1;

                    if (UnityEngine.Random.Range(0, 5) > 2)
                    {
                        character2GO.GetComponent<Image>().sprite = character2Sprite1;
                    }
                    else
                    {
                        if (counter % 6 == 0)
                        {
                            if (counter % 2 > 0)
                            {
                                character2GO.GetComponent<Image>().sprite = character2Sprite1;
                            }
                            else
                            {
                                character2GO.GetComponent<Image>().sprite = character2Sprite2;

								audio.pitch = UnityEngine.Random.Range(1f, 1.1f);
                                audio.PlayOneShot(char2, 1f);
                            }
                        }
                    }
                }
            }
        }

        // For counter between 100 and 300, the shot button jumps straight to the stage scene.
        // Because counter resets at the outro, this window occurs in both the dialogue and the
        // outro.
        if (counter < 300 && counter > 100 && shotDown)
        {
            Application.LoadLevel("stage");
        }
        shotDown = false;

        // At tick 300 the skip button appears. In the dialogue that is 100 ticks after start; in
        // the outro it is the same tick as the scene load.
        if (counter == 300)
        {
            next.interactable = true;
            next.GetComponent<Image>().enabled = true;
            next.GetComponentInChildren<Text>().enabled = true;
        }

    }
    /// <summary>
    /// The skip handler plays the skip clip and jumps to the outro by clearing text and counter. It
    /// also closes portrait 1 and shows character2's busy reply with sprite 3. clickStop makes
    /// later clicks do nothing.
    /// </summary>
    void TaskOnClick()
    {  
        if (!clickStop)
        {

			audio.clip = skip;
			audio.Play();

            text = false;
            counter = 0;
            openScreen1 = false;
            character2GO.GetComponent<Image>().sprite = character2Sprite3;
            character2.text = "busy!";


        }
        clickStop = true;
    }
}
