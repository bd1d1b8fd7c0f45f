/*
 * Moves a score particle that scrolls with the camera and fades its material toward white. It gets
 * one random push, then homes on Player1 and is collected within 0.5 units.
 */
using UnityEngine;

public class finalExplosionParticle : MonoBehaviour {
	private GameObject player1;
	
	private AudioSource audio;
	public AudioClip pointSound;
	
	private Color stageColor01;
	
	
	private int counter;
	private int deadCounter;
	
	private bool dead;
	
	private float distancePlayer1;

	// Use this for initialization
	void Start () {
		player1 = GameObject.Find("Player1");
		audio = GetComponent<AudioSource>();
	}

	void FixedUpdate () {
		float camSpeed = GameObject.Find ("Main Camera").GetComponent<camera> ().camSpeed;
		transform.localPosition = new Vector3 (transform.position.x, transform.position.y + camSpeed, transform.position.z);
		
		stageColor01 = Color.white;
		GetComponent<Renderer>().material.color = Color.Lerp (GetComponent<Renderer>().material.color, stageColor01, Time.deltaTime * 10.5f);
		
		counter ++;
		
		if (counter == 1) {
			// The random push happens on the first step only, and homing waits until step 251.
			GetComponent<Rigidbody>().AddForce (new Vector3(Random.Range (-250f,250f),Random.Range (-250f,250f),Random.Range (-250f,250f)));
		}
		if (counter > 250) {
			GetComponent<Rigidbody>().AddForce ((player1.transform.position - transform.position) * 50 * Time.smoothDeltaTime);
		}
		
		
		// Vector2.Distance ignores z, so depth gained from the push does not stop collection.
		distancePlayer1 = Vector2.Distance(player1.transform.position, transform.position); 
		
		// Score gains 10 and the sound trigger is raised once, on the first step in range; removal
		// follows on the sixth step after dead is set.
		if (distancePlayer1 < 0.5f && !dead) {
			dead = true;
			start_controller.score += 10;
			player1.GetComponent<player1> ().pointSoundTrig = true;
		}
		
		if (dead) {
			deadCounter ++;
			if (deadCounter > 5) {
				GetComponent<SpriteRenderer>().enabled = false;
				Destroy (gameObject);
			}
		}
		
		if (counter == 998) {
		}
		
		
	}
	
}
