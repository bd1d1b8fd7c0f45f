/*
 * Drives a drifting, spinning wall block that bullets, shields and bombs wear down. Trigger hits
 * lower its life and set a flag. Update turns that flag into a short black flash and a hit sound
 * on Player1, and once life runs out it spawns explosions and destroys itself. FixedUpdate moves
 * the block only while it is near the "movePoint" object, and removes it after it falls behind.
 */
using UnityEngine;

public class wall : MonoBehaviour {
	public Rigidbody2D explosion;
	public Rigidbody finalExplosionParticle;
	GameObject player1;
	GameObject movePoint;

	public float rotateSpeed;
	public float xForce;
	public float yForce;
	bool hit;
	float hitCounter;

	public Color wallColor;
	float randomColor;

	/// <summary>
	/// Five player bullets destroy a block. A single shield or bomb contact (-20) destroys it at
	/// once.
	/// </summary>
	int life = 5;
	void OnTriggerEnter2D (Collider2D coll){
		if (coll.gameObject.tag == "myBullet01"){
			life --;
			hit = true;
		}
		// Enemy bullets make it flash but cost no life.
		if (coll.gameObject.tag == "enemyBullet01"){
			hit = true;
		}
		if (coll.gameObject.tag == "shield"){
			life += -20;
		}
		if (coll.gameObject.tag == "bomb"){
			life += -20;
		}
	}
	void Start(){
		transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
		// The product is divided as a float. For example, 50/40 gives a scale of 1.25, and 99/40
		// gives about 2.48.
		transform.localScale = new Vector3(1, 1, 1) * Random.Range(50, 100)/40;
		rotateSpeed = Random.Range(-300, 300)/100f;
		yForce = Random.Range(0, -100) / 100f;
		GetComponent<Rigidbody2D>().AddTorque(Random.Range(-1f, 1f));

		// A brightness offset of up to ±0.2, added to each channel of white in Update.
		randomColor = Random.Range(-200f,200f)/1000;
		player1 = GameObject.Find("Player1");
		movePoint = GameObject.Find("movePoint");
		// A higher y gives a higher sorting order. For example, y=3 gives -99997, which draws
		// above a block at y=1.
		GetComponent<SpriteRenderer>().sortingOrder = -100000 + Mathf.RoundToInt(transform.position.y);
	}
	void Update(){
		if (hit){
			// Set on every frame for as long as the flash lasts.
			player1.GetComponent<player1>().hitSoundTrig = true;
			// Counts in 60 fps frame units. The sprite is black while below 4, white from 4, and
			// the flash ends at 5.
			hitCounter += Time.deltaTime * 60;
			if (hitCounter < 4){
				GetComponent<SpriteRenderer>().color = Color.black;
			}else{
				GetComponent<SpriteRenderer>().color = Color.white;
			}if (hitCounter >= 5){
				hitCounter = 0;
				hit = false;
			}
		}else{
			GetComponent<SpriteRenderer>().color = Color.white;
			GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r + randomColor, GetComponent<SpriteRenderer>().color.g + randomColor, GetComponent<SpriteRenderer>().color.b + randomColor, GetComponent<SpriteRenderer>().color.a);
		}
		if (life <= 0){
			// Fills Player1's combo bar whenever a wall is destroyed.
			player1.GetComponent<player1>().comboBarCounter = 100;
			Rigidbody2D clone;
			clone = Instantiate(explosion, transform.position, transform.rotation);
			clone.transform.localScale = new Vector3(1, 1, 1) * 4;
			for (int i = 0; i < 20; i++){
				Rigidbody clone2;
				clone2 = Instantiate(finalExplosionParticle, transform.position, transform.rotation);
				clone2.transform.localScale = new Vector3(1, 1, 1) * 0.5f;
			}
			Destroy(gameObject);
		}
	}
	void FixedUpdate(){
		// Force and torque apply only within 8 units above movePoint. xForce comes from the
		// inspector.
		if (transform.position.y < movePoint.transform.position.y + 8){
			GetComponent<Rigidbody2D>().AddForce(new Vector2(xForce, yForce));
			GetComponent<Rigidbody2D>().AddTorque(rotateSpeed);
		}
		// Blocks more than 6 units below movePoint are removed without an explosion.
		if (transform.position.y < movePoint.transform.position.y - 6){
			Destroy (gameObject);
		}
	} 
}
