/*
 * Pushes a new score pickup sideways briefly, then each physics step pulls it toward Player1 when
 * close or removes it when far; contact pays score.
 */
using UnityEngine;

public class points : MonoBehaviour {
	float velX;
	float velXR;
	int counter;
    float distancePlayer1;
    float atractionSpeed;
	GameObject player1;
	GameObject movePoint;

	// Use this for initialization
	void Start () {
		// Picked per pickup, so each is pushed left or right with different strength.
		velX = Random.Range (-30f,30f);
		velXR = Random.Range (0f,10f);
        atractionSpeed = 3.0f;
		player1 = GameObject.Find("Player1");
		movePoint = GameObject.Find("movePoint");
	}
	
	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.gameObject.tag == "Player1") {
			start_controller.score += 100;
			player1.GetComponent<player1>().shieldCounter = player1.GetComponent<player1>().shieldCounter + 1;
			Destroy(gameObject);
		}

	}
	void FixedUpdate () {
		counter++;
		// True only while counter is 1 to 3, so the push lasts three physics steps.
		if (counter < 4) {
			GetComponent<Rigidbody2D>().AddForce(new Vector2(velX,0.0f));
		}
        distancePlayer1 = Vector2.Distance(player1.transform.position , transform.position);
        if (distancePlayer1 < 2.5f)
        {
            transform.position = Vector2.MoveTowards(transform.position, player1.transform.position, 0.11f);
        }
        if (distancePlayer1 > 10.0f)
        {
            Destroy(gameObject);
        }
    }
}
