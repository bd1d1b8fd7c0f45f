/*
 * Drives a small enemy that, once within 3 units of movePoint vertically, settles above it, fires
 * a few aimed single shots, and sways left and right while slowly sinking. It flips to face the
 * player. Three player bullets or one bomb kill it for 100 score.
 */
using UnityEngine;

public class enemy02 : MonoBehaviour {
	public  float Yspeed = 0.08f;
	public float Xspeed = 0.08f;
	public float bulletSpeed = 3f;
	private GameObject movePoint;
	private GameObject player1;
	private float bulletCounter;
	private float randomPos;
	private float counter;
	private bool hit;
	private float hitCounter;
	private int life = 3;
	public Rigidbody2D projectile;
	public Rigidbody2D explosion;
	public Rigidbody2D point;
	private Rigidbody2D clone;
	public Rigidbody2D fireburn;

	private AudioSource audio;
	public AudioClip hitSound;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		movePoint = GameObject.FindGameObjectWithTag("movePoint");
		player1 = GameObject.FindGameObjectWithTag("Player1");
		// randomPos in [-0.8, 0] puts the resting height 1.7 to 2.5 units above movePoint.
		randomPos = Random.Range (-0.8f, 0f);
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "myBullet01")
		{
			hit = true;
			life--;
		}
		if (coll.gameObject.tag == "bomb")
		{
			life = 0;
		}
	}

	void FixedUpdate () {

		// The shot timer runs from spawn, even outside the band, so a shot can come as soon as
		// counter passes 20.
		bulletCounter += Time.deltaTime*60;

		if(hit == true)
		{
		hitCounter+=Time.deltaTime*60;
		if(hitCounter <4) GetComponent<SpriteRenderer>().color =Color.blue;
		else{
				GetComponent<SpriteRenderer>().color =Color.white;
			}
		
		if(hitCounter>=5)
		{
			hitCounter=0;
			hit=false;
		}
		}

		float distance = transform.position.y - movePoint.transform.position.y;
		if(distance < 3 && distance > -3){

			counter += Time.deltaTime*60;

			//Gun Part
			if(transform.position.x < player1.transform.position.x)
					{
							// Flipping localScale.x mirrors the sprite; TransformDirection ignores
							// scale, so aiming is unaffected.
							transform.localScale = new Vector3(-1, 1, 1);
					}
			else
			{
					transform.localScale = new Vector3(1, 1, 1);
			}
			// During the first 100 ticks in the band, shots come at least 45 ticks apart after
			// tick 20, so there are at most two (around ticks 21 and 66).
			if(counter < 100){
			transform.position = new Vector3(transform.position.x,Mathf.Lerp(transform.position.y,movePoint.transform.position.y + 2.5f + randomPos,0.09f),transform.position.z);

				if(counter>20 && bulletCounter >= 45){
					bulletCounter = 0f;
				
			{
						var targetDir = player1.transform.position - transform.position;
						// The bullet spawns 5% of the way toward the player; clamping the aim
						// vector to length 1 makes it slower when the player is within one unit.
						clone = Instantiate(projectile, transform.position +targetDir*0.05f	, transform.rotation);
						clone.velocity = Vector3.ClampMagnitude(transform.TransformDirection(targetDir), 1) * bulletSpeed;
	    }
				}
			}
				


			// The sway target switches every 50 ticks between 2 units left and 2 units right of
			// movePoint, while y drops 0.01 per step.
			if(counter %100 < 50){
				transform.position = new Vector3(Mathf.Lerp(transform.position.x,movePoint.transform.position.x - 2f,0.03f),Mathf.Lerp(transform.position.y,transform.position.y,0.05f) - 0.01f,transform.position.z);
							}
							else{
							transform.position = new Vector3(Mathf.Lerp(transform.position.x,movePoint.transform.position.x + 2f,0.03f),Mathf.Lerp(transform.position.y,transform.position.y,0.05f) - 0.01f,transform.position.z);
						}

					
		}
		
		if (life <= 0) {
			
			
		clone = Instantiate(explosion, transform.position, transform.rotation);
		
		GameObject.Find("movePoint/Player1").GetComponent<player1>().score += 100;
		Destroy(gameObject);
		}
	}
}
