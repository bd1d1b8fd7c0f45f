/*
 * Drives a turret enemy with 200 life that hovers 2 units above movePoint while its shooter spins
 * and fires bullets along the shooter's local axes. Its counter only advances within 3 units of
 * movePoint vertically. After 1000 ticks it drifts toward the player, and after 1260 it is removed
 * without score. Player bullets cost 1 life, bombs cost 20, and death pays 150.
 */
using UnityEngine;

public class enemy03 : MonoBehaviour {
	public  float Yspeed = 0.02f;
	public float bulletSpeed = 1f;
	public float Xspeed;
	public float speedRotation = 2f;
	private GameObject movePoint;
	public GameObject player1;
	public GameObject shooter;

	public AudioClip hitSound;

	private float bulletCounter;
	private float bulletCounter2;
	private float rotationZ;
	private bool hit;
	private float hitCounter;
	private float counter;
	public int bulletRate = 15;
	public Rigidbody2D projectile;
	public Rigidbody2D explosion;
	public Rigidbody2D fireburn;
	private int life = 200;

	// Use this for initialization
	void Start () {
		movePoint = GameObject.FindGameObjectWithTag("movePoint");
		player1 = GameObject.FindGameObjectWithTag("Player1");

	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "myBullet01")
		{
			hit = true;
			life--;
			
			
		}
		if (coll.gameObject.tag == "bomb")
		{
			life -= 20;
		}
	}
	void FixedUpdate () {
		// Both timers grow equally and reset at the same bulletRate, so all four bullets leave on
		// the same step.
		bulletCounter += Time.deltaTime*60;
		bulletCounter2 += Time.deltaTime*60;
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
			if(counter < 1000f){
			transform.position = new Vector3(transform.position.x,Mathf.Lerp(transform.position.y,movePoint.transform.position.y + 2f,0.05f),transform.position.z);
					if(transform.position.x < player1.transform.position.x){}
			}
			else{
			// After hovering, it closes 1% of the gap to the player per step on both axes.
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,player1.transform.position.x,0.01f),Mathf.Lerp(transform.position.y,player1.transform.position.y,0.01f),transform.position.z);
			}

			if (counter > 1260) {
				Destroy (gameObject);
			}

			if(counter%150 < 4){shooter.transform.localEulerAngles = new Vector3(0, 0, 0);}
			// Firing runs for the first 100 ticks of every 150-tick cycle, then pauses for 50.
			if(counter%150 < 100){
			Vector3 targetDir = transform.position - transform.position;
				//velocity based projectiles..
				if(bulletCounter >= bulletRate){
					bulletCounter = 0f;
					Rigidbody2D clone = Instantiate(projectile, shooter.transform.position +targetDir + Vector3.down*0.5f, transform.rotation);
			// Each 45-long axis vector clamps to unit length, so every bullet travels along the
			// shooter's local down, right, left or up at bulletSpeed; its spawn point is offset
			// half a unit in the matching world direction.
			clone.velocity = Vector3.ClampMagnitude(shooter.transform.TransformDirection(targetDir + Vector3.down*45	), 1) * bulletSpeed;
					Rigidbody2D clone02 = Instantiate(projectile, shooter.transform.position +targetDir + Vector3.right*0.5f, transform.rotation);
			clone02.velocity = Vector3.ClampMagnitude(shooter.transform.TransformDirection(targetDir + Vector3.right*45	), 1) * bulletSpeed;
				}
				if(bulletCounter2 >= bulletRate){
					bulletCounter2 = 0f;
					 Rigidbody2D clone = Instantiate(projectile, shooter.transform.position +targetDir+ Vector3.left*0.5f, transform.rotation);
			clone.velocity = Vector3.ClampMagnitude(shooter.transform.TransformDirection(targetDir + Vector3.left*45	), 1) * bulletSpeed;
					Rigidbody2D clone02 = Instantiate(projectile, shooter.transform.position +targetDir+ Vector3.up*0.5f, transform.rotation);
			clone02.velocity = Vector3.ClampMagnitude(shooter.transform.TransformDirection(targetDir + Vector3.up*45	), 1) * bulletSpeed;
				}
		}
		}
			
		
		if (life <= 0) {
		// Death adds fireburn at scale 2 and the explosion at scale 3 before removing the enemy.
		Rigidbody2D fireburnClone = Instantiate(fireburn, transform.position, transform.rotation);
		fireburnClone.transform.localScale = new Vector3(1, 1, 1) * 2.0f;
		Rigidbody2D explosionClone = Instantiate(explosion, transform.position, transform.rotation);
		explosionClone.transform.localScale = new Vector3(1, 1, 1) * 3;
		GameObject.Find("movePoint/Player1").GetComponent<player1>().score += 150;
		Destroy(gameObject);
		
		}
	// rotationZ grows by speedRotation degrees each step without bound, turning the bullet cross
	// with it; for example, 2 turns it 90 degrees every 45 steps.
	rotationZ += speedRotation;
	shooter.transform.localEulerAngles = new Vector3(shooter.transform.rotation.x, shooter.transform.rotation.y, shooter.transform.rotation.z + rotationZ);

	}
}
