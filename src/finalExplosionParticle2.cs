/*
 * Works like finalExplosionParticle but without camera scrolling. After a smaller random push, it
 * is pulled hard toward Player1, only within 2.5 units and from step 21, and is collected within
 * 1.5 units.
 */
using UnityEngine;

public class finalExplosionParticle2 : MonoBehaviour {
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
		
		stageColor01 = Color.white;
		GetComponent<Renderer>().material.color = Color.Lerp (GetComponent<Renderer>().material.color, stageColor01, Time.deltaTime * 10.5f);
		
		float camSpeed = GameObject.Find ("Main Camera").GetComponent<camera> ().camSpeed;

		counter ++;
		
		if (counter == 1) {
			GetComponent<Rigidbody>().AddForce (new Vector3(Random.Range (-100f,100f),Random.Range (-100f,100f),Random.Range (-200f,200f)));
		}
		
		distancePlayer1 = Vector2.Distance(player1.transform.position, transform.position); 
		
		// The pull is 400 times the offset, so at 2 units it is eight times the 50-times pull used
		// in finalExplosionParticle at the same distance.
		if (counter > 20 && distancePlayer1 < 2.5f) {
			GetComponent<Rigidbody>().AddForce ((player1.transform.position - transform.position) * 400 * Time.smoothDeltaTime);
		}
		
		if (distancePlayer1 < 1.5f && !dead) {
			dead = true;
			start_controller.score += 10;
			player1.GetComponent<player1> ().pointSoundTrig = true;
		}
		
		if (dead) {
			deadCounter ++;
			// Removal comes on the fifth step after dead is set.
			if (deadCounter > 4) {
				GetComponent<SpriteRenderer>().enabled = false;
				Destroy (gameObject);
			}
		}
		
		if (counter == 998) {
		}
		
	}
}
