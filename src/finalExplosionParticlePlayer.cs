/*
 * Gives the particle one random push on its first physics step, up to ±100 on x and y and ±200 on
 * z, and otherwise leaves it to the physics engine. It never scores or removes itself.
 */
using UnityEngine;

public class finalExplosionParticlePlayer : MonoBehaviour {
	private GameObject player1;
	
	private AudioSource audio;
	public AudioClip pointSound;
	
	private int counter;
	

	// Use this for initialization
	void Start () {
		player1 = GameObject.Find("Player1");
		audio = GetComponent<AudioSource>();
	}
	
	void FixedUpdate () {

		float camSpeed = GameObject.Find ("Main Camera").GetComponent<camera> ().camSpeed;

		counter ++;
		
		if (counter == 1) {
			GetComponent<Rigidbody>().AddForce (new Vector3(Random.Range (-100f,100f),Random.Range (-100f,100f),Random.Range (-200f,200f)));
		}
		
		
		if (counter == 998) {
		}
		
	}
}
