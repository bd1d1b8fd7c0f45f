/*
 * Scatters and animates one debris sprite, with no rotation steering after Start. Start finds
 * Player1, movePoint and the boss-tagged object, jitters only z, and picks a random angle, scale
 * and one of six images. Update pushes the piece from a shaking player and throws it off the boss
 * for four frames after the player reports it dead. It removes the piece once it falls 8 units
 * below movePoint or gets 20 units away, and runs the bossMode counter cycle of kick, pull, hold
 * and push while the piece is near the boss.
 */
using UnityEngine;

public class piece04 : MonoBehaviour
{
	GameObject player1;
	GameObject movePoint;
	GameObject boss;
	
	Vector3 centerBoss;
	Vector3 centerPlayer1;
	
	Color stageColor01;

	float randomForceX;

	/// <summary>
	/// Public flag that lets the boss cycle run while it is false; it is distinct from the player's
	/// deadBoss.
	/// </summary>
	public bool deadBoss;
	
	bool jump;
	float vel;
	float jumpForce;
	int counter;
	float force;
	bool bomba;
	int bombaCounter;
	
	int randomSprite;
	
	public Sprite particle01;
	public Sprite particle02;
	public Sprite particle03;
	public Sprite particle04;
	public Sprite particle05;
	public Sprite particle06;
	
	int finalCounter;
	
	void OnTriggerEnter (Collider coll)
	{
		// Any trigger tagged "bomb" sets bomba and adds a force of the position plus random
		// offsets (±50 on x and y, ±250 on z).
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

		randomForceX = Random.Range (-3f, 3f);
		
		transform.position = new Vector3 (transform.position.x,
		                                  transform.position.y,
		                                  transform.position.z+ Random.Range (-2f, 2f)
		                                  );

		// The value is negated, then the remainder keeps the dividend's sign: movePoint y 1 and
		// piece y 0.5 give 6, then -6, so the order is -100006.
		this.GetComponent<SpriteRenderer> ().sortingOrder = -100000 + (Mathf.RoundToInt(movePoint.transform.position.y+transform.position.y*10f)*-1) % 500;
		
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0,360));
		
		randomSprite = Random.Range(0,6);
		
		// Both ends of the float range can occur, giving scales from 0.3 to 2.5.
		transform.localScale = new Vector3 (1, 1, 1) * Random.Range (0.3f, 2.5f);
		if (randomSprite == 0) {
			GetComponent<SpriteRenderer> ().sprite = particle01;
		} else if (randomSprite == 1) {
			GetComponent<SpriteRenderer> ().sprite = particle02;
		} else if (randomSprite == 2) {
			GetComponent<SpriteRenderer> ().sprite = particle03;
		} else if (randomSprite == 3) {
			GetComponent<SpriteRenderer> ().sprite = particle04;
		} else if(randomSprite == 4){
			GetComponent<SpriteRenderer> ().sprite = particle05;
		}
		else if (randomSprite == 5){
			GetComponent<SpriteRenderer> ().sprite = particle06;
		}
		
	}
	
	void Update ()
	{
		centerBoss = boss.transform.position - transform.position;
		centerPlayer1 = player1.transform.position - transform.position;
		
		var dist = Vector2.Distance (transform.position, player1.transform.position);
		var distBoss = Vector3.Distance (transform.position, boss.transform.position);
		var distMovePoint = Vector3.Distance (transform.position, movePoint.transform.position);
		
		// The shake push uses x-y distance under 3 and scales the offset from the player by 7.5,
		// with up to -15 on z.
		if (dist < 3 && player1.GetComponent<player1>().shake) {
			this.GetComponent<Rigidbody> ().AddForce (new Vector3 (
				(transform.position.x-player1.transform.position.x)*0.5f,
				(transform.position.y-player1.transform.position.y)*0.5f,
				Random.Range(0f,-1f)
				)*15.0f);
			this.GetComponent<Rigidbody> ().AddTorque (new Vector3 (0,0,Random.Range(-400f,400f)));
		}
		
		if (transform.position.y < movePoint.transform.position.y - 8f) {
			Destroy(this.gameObject);
		}
		
		// Only the first four frames of the player's dead-boss flag throw a piece within 2 units
		// of the boss outward.
		if (player1.GetComponent<player1>().deadBoss) {
			finalCounter += 1;
			if(distBoss < 2f && finalCounter < 5){
				this.GetComponent<Rigidbody> ().AddForce (new Vector3 (
					-centerBoss.x,
					-centerBoss.y,
					-2f
				)*10.0f);
				
				this.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0f,0f,Random.Range(-2.5f,2.5f));
			}
		}
		
		if (distMovePoint > 20f) {
			Destroy(this.gameObject);
		}
		force = 0f;
		
		// The camera is found by name on each frame where the first two tests pass; frames that
		// fail any test leave counter unchanged.
		if (distBoss < 20 && !deadBoss && GameObject.Find ("Main Camera").GetComponent<camera> ().bossMode) {
			counter += 1;
			
			if(counter == 100){
				this.GetComponent<Rigidbody> ().AddForce (new Vector3 (
					Random.Range(-force,force),
					Random.Range(-force,force),
					Random.Range(-force*2f,force*2f)
				));
				
				this.GetComponent<Rigidbody> ().AddTorque (new Vector3 (
					0,
					0,
					Random.Range(-force,force)
				));
			}
			if(counter == 200){
				this.GetComponent<Rigidbody> ().AddForce (centerBoss*force);
			}
			if(counter == 300){
				this.GetComponent<Rigidbody> ().AddForce (-centerBoss*force);
				
				this.GetComponent<Rigidbody> ().AddTorque (new Vector3 (
					0,
					0,
					Random.Range(-force,force)
				));
			}
			
			// The reset happens on the frame that reaches 301, so counts 100, 200 and 300 recur
			// every 301 counted frames.
			if(counter > 300){
				counter =0;
			}
			// Pieces within 2.7 of the boss are frozen on counts 201 to 299, between the pull and
			// the push.
			if(counter > 200 && counter < 300 && distBoss < 2.7f){
				this.GetComponent<Rigidbody> ().velocity = new Vector3 (0,0,0);
				this.GetComponent<Rigidbody> ().angularVelocity = new Vector3 (0,0,0);
			}
		}
		
		
	}
	
}
