/*
 * Controls one debris sprite. At spawn it picks a random sprite, size and tilt. Each frame it is
 * pushed by the player's shake, blasted outward after the boss dies and cycled through pushes in
 * boss mode. It destroys itself when it falls 8 below the movePoint object or moves more than 20
 * from it.
 */
using UnityEngine;

public class piece06 : MonoBehaviour {
	private GameObject player1;
	private GameObject movePoint;
	private GameObject boss;

	private Vector3 centerBoss;
	private Vector3 centerPlayer1;
	private Color stageColor01;
	public bool deadBoss;
	private bool jump;
	private float vel;
	private float jumpForce;
	private int counter;
	private float force;
	private bool bomba;
	private int bombaCounter;
	private int randomSprite;
	private int finalCounter;
	public Sprite particle01;
	public Sprite particle02;
	public Sprite particle03;
	public Sprite particle04;
	public Sprite particle05;
	public Sprite particle06;

	void OnTriggerEnter(Collider coll) {
		if(coll.gameObject.tag == "bomb"){
			this.bomba = true;
			// The force is the piece's world position plus random offsets, with z spread up to 200
			// each way, so its direction depends on where the piece sits.
			GetComponent<Rigidbody>().AddForce (new Vector3(this.transform.position.x + Random.Range (-50f,50f),this.transform.position.y + Random.Range (-50f,50f),this.transform.position.z + Random.Range (-200f,200f)));
		}
	}
	void Start () {
		
		this.player1 = GameObject.Find ("Player1");
		this.movePoint = GameObject.Find ("movePoint");
		
		
		
		boss = GameObject.FindGameObjectWithTag ("boss");
		



		
		// Rendering
		
		GetComponent<SpriteRenderer>().sortingOrder = -100000 + Mathf.RoundToInt( movePoint.transform.position.y + (transform.position.y* 10)) * -1 % 500;
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, Random.Range (0, 360));
		// Integer Random.Range excludes 6, so each of the six branches can match and one always
		// does.
		randomSprite = Random.Range (0, 6);
		// Scale is uniform in x, y and z, between 0.3 and 1.5.
		transform.localScale = new Vector3 (1, 1, 1) * Random.Range (0.3f, 1.5f);
		if(randomSprite == 0){
			GetComponent<SpriteRenderer>().sprite = particle01;
		}
		else if(randomSprite == 1){
			GetComponent<SpriteRenderer>().sprite = particle02;
		}
		else if(randomSprite == 2){
			GetComponent<SpriteRenderer>().sprite = particle03;
		}
		else if(randomSprite == 3){
			GetComponent<SpriteRenderer>().sprite = particle04;
		}
		else if(randomSprite == 4){
			GetComponent<SpriteRenderer>().sprite = particle05;
		}
		else if(randomSprite == 5){
			GetComponent<SpriteRenderer>().sprite = particle06;
		}
		
	}
	void Update () {
		
		centerBoss = boss.transform.position - transform.position;
		centerPlayer1 = this.player1.transform.position - transform.position;
		// Vector2.Distance ignores z, so shake range is checked in the x-y plane only.
		float dist = Vector2.Distance(transform.position, this.player1.transform.position);
		float distBoss = Vector3.Distance(transform.position, boss.transform.position);
		float distMovePoint = Vector3.Distance(transform.position, this.movePoint.transform.position);
		
		
		if (dist < 3 && this.player1.GetComponent<player1> ().shake){
			float DistX = transform.position.x - this.player1.transform.position.x;
			float DistY = transform.position.y - this.player1.transform.position.y;
			float RandomZ = Random.Range (0f, -1f);
			
			
			
			// The push grows with the offset from the player; 2 units away in y gives 15 in y,
			// plus up to -15 in z.
			GetComponent<Rigidbody>().AddForce (new Vector3(DistX * 0.5f,DistY * 0.5f,RandomZ) * 15f);	
			GetComponent<Rigidbody>().AddTorque (new Vector3 (0, 0, Random.Range(-400f,400f)));	
		}
		
		
		
		// Destroy runs at the end of the frame, so the checks below still run this frame.
		if (transform.position.y <this.movePoint.transform.position.y - 8) {
			Destroy (gameObject);
		}
		
		if (this.player1.GetComponent<player1> ().deadBoss) {
			// finalCounter keeps rising after the boss dies, so only its first four frames can
			// blast a piece within 2 of the boss.
			finalCounter++;
			if(distBoss < 2 && finalCounter < 5){
				// Points away from the boss in x and y, with a fixed -2 in z, then scaled by 10.
				Vector3 explodeForce = new Vector3(-centerBoss.x,-centerBoss.y,-2f);
				GetComponent<Rigidbody>().AddForce (explodeForce * 10);
				
				Vector3 spin = new Vector3(0, 0, Random.Range(-2.5f, 2.5f));
				GetComponent<Rigidbody>().angularVelocity = spin;
				
			}
		}
		if (distMovePoint > 20) {
			Destroy (gameObject);
		}
		force = 0;
		if (distBoss < 20 && !this.deadBoss && GameObject.Find ("Main Camera").GetComponent<camera> ().bossMode) {
			counter++;
			// Count 100 gives a random push and spin, 200 a push toward the boss and 300 a push
			// away.
			if(counter == 100){
				GetComponent<Rigidbody>().AddForce ( new Vector3 (Random.Range (-this.force, this.force),Random.Range (-this.force, this.force),Random.Range (-this.force * 2, this.force * 2)));
				GetComponent<Rigidbody>().AddTorque (new Vector3 (0, 0, Random.Range(-this.force,this.force)));	
			}
			if(counter == 200){
				GetComponent<Rigidbody>().AddForce (centerBoss * this.force);
			}
			if(counter == 300){
				GetComponent<Rigidbody>().AddForce (-centerBoss * this.force);
				GetComponent<Rigidbody>().AddTorque (new Vector3 (0, 0, Random.Range(-this.force,this.force)));
				
			}
			// At 301 the counter returns to 0 and the cycle restarts.
			if(counter > 300){
				counter = 0;
			}
			// A piece within 2.7 of the boss stops dead during counts 201 to 299.
			if(counter > 200 && counter < 300){
				if(distBoss < 2.7f){
					GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
					GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
				}
			}
		}
		
	}
}
