/*
 * Removes the explosion after 20/60 of a second of scaled time, and on start raises Player1's
 * enemyExplosionTrig.
 */
using UnityEngine;

public class explosion : MonoBehaviour {
	public GameObject player1;
	private float counter;
	public Rigidbody2D bulletExplosion;

	// Use this for initialization
	void Start () {
		player1 = GameObject.Find ("Player1");
		player1.GetComponent<player1> ().enemyExplosionTrig = true;
	}
	
	// Update is called once per frame
	void Update () {
		counter+= Time.deltaTime*60f;
		
		if (counter >= 20) {
			Destroy (gameObject);
		}
	}
}
