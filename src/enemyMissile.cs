/*
 * Steers an enemy missile toward Player1 with a force each physics step, while it scrolls with the
 * camera and turns to face its velocity. A timeout or a bomb hit spawns the explosion prefab. A
 * wall hit, straying more than 18 units from the camera, or Player1's deadBoss removes it without
 * one.
 */
using UnityEngine;

public class enemyMissile : MonoBehaviour {
	private int missileDuration = 100;
	private float missileSpeed = 50;
	
	private GameObject player1;
	private GameObject camera;
	public bool shieldReject;
	private int counterReject;
	public bool deadBoss;
	private bool bomba;
	private float counter;
	
	private float camSpeed;
	
	private int sortOrder;
	
	public Rigidbody2D explosion;
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "bomb") {
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}

		if (coll.gameObject.tag == "player1") {
		}
		
		if (coll.gameObject.tag == "wall") {
			Destroy (gameObject);
		}
		
		if (shieldReject) {
			if (coll.gameObject.tag != "enemy" && coll.gameObject.tag != "boss" && coll.gameObject.tag != "wall") {
			}
			if (coll.gameObject.tag == "wall") {
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		player1 = GameObject.Find ("Player1");
		camera = GameObject.Find ("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		sortOrder++;
		// This gives values from -100000 to -99501, repeating every 500 frames, so missiles draw
		// behind anything with a higher sorting order.
		GetComponent<SpriteRenderer>().sortingOrder = -100000+sortOrder%500;
		
		// counter grows by Time.deltaTime*60 in FixedUpdate, so reaching 100 takes about 100/60,
		// roughly 1.7 seconds of game time.
		if (counter > missileDuration) {
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
	
	void FixedUpdate () {
		if (shieldReject) {
			counterReject++;
			if (counterReject > 600) {
				Destroy (gameObject);
			}
			// Red on 2 of every 8 steps makes the blink, and the missile is removed after 600
			// steps.
			if (counterReject % 8 < 2) {
				GetComponent<SpriteRenderer> ().color = Color.red;
			}
			else {
				GetComponent<SpriteRenderer> ().color = Color.white;
			}
		}
		else {
			GetComponent<SpriteRenderer> ().color = Color.white;
		}
		
		deadBoss = player1.GetComponent<player1> ().deadBoss;
		
		camSpeed = camera.GetComponent<camera> ().camSpeedSteady;
		
		transform.position = new Vector3 (transform.position.x, transform.position.y + camSpeed, transform.position.z);
		
		// GIRAR LA BALA SEGUN SU DIRECCIO
		Vector2 v = gameObject.GetComponent<Rigidbody2D>().velocity;
		if (v != Vector2.zero)
		{    
			float dir = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
			// The sprite points up, hence the -90. Lerp clamps its factor at 1, so once
			// deltaTime*100 reaches 1 the turn is immediate.
			transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.AngleAxis(-90f + dir, Vector3.forward), Time.deltaTime * 100);
		}	

		// The pull grows with the offset, so a missile 4 units away is pushed twice as hard as one
		// 2 units away.
		GetComponent<Rigidbody2D>().AddForce ((player1.transform.position - transform.position) * missileSpeed * Time.smoothDeltaTime);
		counter += Time.deltaTime * 60f;
		
		if (bomba) {
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	
		float distanceCamera = Vector3.Distance(transform.position, camera.transform.position); 
		if (distanceCamera > 18) {
			Destroy (gameObject);
		}
		
		if (deadBoss) {
			Destroy (gameObject);
		}
	}
}
