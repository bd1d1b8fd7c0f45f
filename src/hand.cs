/*
 * A boss hand that only takes damage after the camera has been in boss mode for more than 200
 * frames. Bullets and missiles cost 1 life, bombs 10, and rejected bullets 2 plus 1000 score. Each
 * hit greys the sprite briefly before it returns to white. At zero life the renderer and collider
 * are switched off and 20 half-size particles and one explosion are spawned. The script then
 * removes itself so this runs once.
 */
using UnityEngine;

public class hand
	: MonoBehaviour
{

    private GameObject	player1;
    private GameObject	movePoint;
    private GameObject	boss;
    private GameObject	camera;

	private bool 		hit;
	private float		hitCounter;

    /// <summary>
    /// At 400 life, the hand needs 400 bullet or missile hits, 200 rejected bullets or 40 bombs to
    /// go down.
    /// </summary>
    private int			life = 400;

    public Rigidbody	finalExplosionParticle;
    public Rigidbody2D	explosion;
    public Rigidbody2D	dropPoints;

    public float        counter;

    void OnTriggerEnter2D(Collider2D coll)
    {
        // counter only advances while the camera's bossMode is true, so hits taken earlier or in
        // the first 200 boss frames do nothing.
        if (counter > 200.0f)
        {
            if (coll.gameObject.tag == "myBullet01")
            {
                life--;
				hit = true;
            }
            if (coll.gameObject.tag == "missile")
            {
                life--;
				hit = true;
            }

            if (coll.gameObject.tag == "bomb")
            {
                life = life - 10;
				hit = true;
            }

            if (coll.gameObject.tag == "rejectedBullet")
            {
				player1.GetComponent<player1>().score += 1000;
				hit = true;
                life = life - 2;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        player1 = GameObject.Find("Player1");
        movePoint = GameObject.Find("movePoint");
        boss = GameObject.FindGameObjectWithTag("boss");
        // Every hand that starts adds 1000 to the player's score.
        player1.GetComponent<player1>().score += 1000;
        this.camera = GameObject.Find("Main Camera");
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    // Update is called once per frame
    void Update()
    {

        if (this.camera.GetComponent<camera>().bossMode == true)
        {
            counter = counter + 1;

        }

		if (hit == true)
		{
			// hitCounter is in sixtieths of a second, so the grey tint lasts about 4/60 s. A new
			// hit during that time sets hit again but does not restart the timer.
			hitCounter = hitCounter + Time.deltaTime * 60f;
			if (hitCounter < 4f)
			{
				GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
			}
			else
			{
				GetComponent<SpriteRenderer>().color = new Color(1, 1f, 1f);
				hitCounter = 0f;
				hit = false;
			}
		}
		else
		{
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
		}

		if (life <= 0)
		{
			// Hiding the hand and disabling its collider stops further hits while the explosions
			// spawn.
			gameObject.GetComponent<Renderer>().enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;

			for (int i = 0; i < 20; i++)
			{
				Rigidbody tmpParticle = Instantiate(finalExplosionParticle, transform.position, transform.rotation);
				tmpParticle.transform.localScale = new Vector3(1f, 1f, 1f) * 0.5f;
			}

			Rigidbody2D tmpExplosion = Instantiate(explosion, transform.position, transform.rotation);
			tmpExplosion.transform.localScale = new Vector3(1f, 1f, 1f) * 1.0f;

			// Destroying only this component stops Update, so the death sequence cannot repeat,
			// while the hidden object stays in the scene.
			Object.Destroy(this);
		}

    }
}
