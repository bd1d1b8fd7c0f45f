/*
 * Scatters and animates one debris sprite. Start finds Player1, movePoint, the boss-tagged object
 * and fondo01, then randomizes the sprite's tint, position, draw order, angle, scale and image.
 * FixedUpdate eases the angle toward a random target. Update pushes the piece away from a shaking
 * player, throws it off the boss for a few frames once the player reports the boss dead, and
 * destroys it once it strays from movePoint. The object needs a Rigidbody and a SpriteRenderer.
 */
using UnityEngine;

public class piece01 : MonoBehaviour
{
	GameObject player1;
	GameObject movePoint;
	GameObject boss;
	GameObject fondo;

	Color stageColor04;

	float randomColor;

	Vector3 centerBoss;
	Vector3 centerPlayer1;

	Color stageColor01;
	
	int autoModeCounter;
	float RangeX;
	float RangeY;
	float RangeZ;
	float RangeRot;
	bool autoMode = true;
	float lerpSpeed = 0.01f;
	
	public bool deadBoss;

	bool jump;
	float vel;
	float jumpForce;
	int counter;
	float force;
	bool bomba;
	int bombaCounter;

	int randomSprite;
	int randomSprite2;

	public Sprite particle01;
	public Sprite particle02;
	public Sprite particle03;
	public Sprite particle04;
	public Sprite particle05;
	public Sprite particle06;

	/// <summary>
	/// Frames since the player reported the boss dead; it caps the throw off the boss at four
	/// frames.
	/// </summary>
	int finalCounter;

	int sortOrder;

	/// <summary>
	/// A "bomb"-tagged collider entering the trigger sets bomba and adds a force built from the
	/// piece's position plus random offsets, ±50 on x and y and ±250 on z.
	/// </summary>
	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "bomb") {
			bomba = true;
			this.GetComponent<Rigidbody> ().AddForce (new Vector3 (transform.position.x + Random.Range(-50f,50f), 
			                                                     transform.position.y + Random.Range(-50f,50f), 
			                                                     transform.position.z + Random.Range(-250f,250f))
			                                            );
		}
	}

	void Start ()
	{
		player1 = GameObject.Find ("Player1");
		movePoint = GameObject.Find ("movePoint");
		boss = GameObject.FindGameObjectWithTag ("boss");
		fondo = GameObject.Find ("fondo01");

		// Range(-100f,100f)/1000 gives a shift from -0.1 to 0.1, applied equally to R, G and B so
		// only brightness varies; alpha is kept.
		randomColor = Random.Range (-100f,100f)/1000f;
		this.GetComponent<SpriteRenderer> ().color = new Color (this.GetComponent<SpriteRenderer> ().color.r + randomColor,
		                                                        this.GetComponent<SpriteRenderer> ().color.g + randomColor,
		                                                        this.GetComponent<SpriteRenderer> ().color.b + randomColor,
		                                                        this.GetComponent<SpriteRenderer> ().color.a)
			;

		transform.position = new Vector3 (transform.position.x,
		                                  transform.position.y + Random.Range (-2f, 2f),
		                                  transform.position.z + Random.Range (-2f, 2f)
		                                  );

		// Negation happens before the remainder, whose sign follows the dividend, so the order
		// stays between -100499 and -99501; movePoint y 3 and piece y 4.2 give 45, then -45, then
		// -100045.
		this.GetComponent<SpriteRenderer> ().sortingOrder = -100000 + (Mathf.RoundToInt(movePoint.transform.position.y+transform.position.y*10f)*-1) % 500;

		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0,360));

		// The image index comes from the background's randomPiece, so pieces started while it
		// holds one value share an image; a value outside 0 to 5 keeps the renderer's current
		// sprite.
		randomSprite = fondo.GetComponent<fondo01>().randomPiece;
		randomSprite2 = Random.Range(0,2);

		// The integer Range excludes 100, so the factor runs from 30/60 = 0.5 to 99/60 = 1.65.
		transform.localScale = new Vector3 (1, 1, 1) * ((float)Random.Range (30, 100)) / 60f;

		if (randomSprite == 0) {
			GetComponent<SpriteRenderer> ().sprite = particle01;
			stageColor01 = Color.white;
		} else if (randomSprite == 1) {
			GetComponent<SpriteRenderer> ().sprite = particle02;
			stageColor01 = Color.white;
		} else if (randomSprite == 2) {
			GetComponent<SpriteRenderer> ().sprite = particle03;
			stageColor01 = Color.white;
		} else if (randomSprite == 3) {
			GetComponent<SpriteRenderer> ().sprite = particle04;
			stageColor01 = Color.white;
		} else if(randomSprite == 4){
			GetComponent<SpriteRenderer> ().sprite = particle05;
			stageColor01 = Color.white;
		}
		else if (randomSprite == 5){
			GetComponent<SpriteRenderer> ().sprite = particle06;
			stageColor01 = Color.white;
		}

		
		RangeX = Random.Range(Random.Range(-30,0),Random.Range(0,30));
		RangeY = movePoint.transform.position.y - 7f;
		RangeZ = Random.Range(Random.Range(10,6),Random.Range(6,5));
		RangeRot = Random.Range(0,360);
	}

	void FixedUpdate ()
	{
		autoModeCounter ++;
		if(autoMode){
			if (autoModeCounter % 250 == 245) {
				RangeX = Random.Range (Random.Range (-3, 0), Random.Range (0, 3));
				RangeY = movePoint.transform.position.y + Random.Range (Random.Range (-3, 0), Random.Range (0, 3));
				RangeZ = Random.Range (Random.Range (-10, 0), Random.Range (0, 10));
			}
		}

		// LerpAngle takes the shorter way around 360; at 0.01 per step, a 100-degree gap shrinks
		// to about 37 degrees after 100 steps.
		transform.eulerAngles = new Vector3 (
			transform.eulerAngles.x,
			transform.eulerAngles.y,
			Mathf.LerpAngle(transform.eulerAngles.z,RangeRot, lerpSpeed)
		);
	}

	void Update ()
	{
		centerBoss = boss.transform.position - transform.position;
		centerPlayer1 = player1.transform.position - transform.position;

		// Converting to Vector2 drops z, so the shake test uses x-y distance while the boss and
		// movePoint tests are full 3D.
		var dist = Vector2.Distance (transform.position, player1.transform.position);
		var distBoss = Vector3.Distance (transform.position, boss.transform.position);
		var distMovePoint = Vector3.Distance (transform.position, movePoint.transform.position);

		// Within 5 units the push is four times the x-y offset from the player (0.5 × 8) plus up
		// to -16 on z, with a random spin.
		if (dist < 5 && player1.GetComponent<player1>().shake) {
			this.GetComponent<Rigidbody> ().AddForce (new Vector3 (
				(transform.position.x-player1.transform.position.x)*0.5f,
				(transform.position.y-player1.transform.position.y)*0.5f,
				Random.Range(0f,-2f)
				)*8.0f);
			this.GetComponent<Rigidbody> ().AddTorque (new Vector3 (0,0,Random.Range(-400f,400f)));
		}

		if (transform.position.y < movePoint.transform.position.y - 12f) {
			Destroy(this.gameObject);
		}

		// Reads the player's flag, not this component's deadBoss; finalCounter is 1 to 4 on the
		// first four frames, so only those can throw a piece lying within 6 units of the boss.
		if (player1.GetComponent<player1>().deadBoss) {
			finalCounter += 1;
			if(distBoss < 6f && finalCounter < 5){
				this.GetComponent<Rigidbody> ().AddForce (new Vector3 (
					-centerBoss.x,
					-centerBoss.y,
					-2f
				)*8.0f);

				this.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0f,0f,Random.Range(-2.5f,2.5f));
			}
		}

		if (distMovePoint > 25f) {
			Destroy(this.gameObject);
		}
		force = 0f;
	}

}
