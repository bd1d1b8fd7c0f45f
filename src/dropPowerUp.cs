/*
 * On each physics step this raises the item by 0.05 and, for the first three steps, adds an upward
 * force of 30 with a random sideways part. Once it is within 2.5 units of the object found as
 * "Player1", it is moved 0.11 units per step toward it. It is destroyed when touched by something
 * tagged "Player1".
 */
using UnityEngine;

public class dropPowerUp : MonoBehaviour {
	public GameObject movePoint;
	public GameObject player1;
	
	private float velXL;
	private float velXR;
	private float distancePlayer1;
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag == "Player1"){
		Destroy(this.gameObject);
		}
	}
	
	// Use this for initialization	
	int counter = 0;
	void Start () {
		velXL = Random.Range(-10f,0f);
		velXR = Random.Range(0f,10f);
		
		// Any player1 set in the inspector is replaced here by a name lookup, so the scene object
		// must be called exactly "Player1".
		player1 = GameObject.Find("Player1");
	}
	
	void FixedUpdate () {
	transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
	
	counter++;
	if (counter < 4) {
		if (transform.position.x < movePoint.transform.position.x) {
					GetComponent<Rigidbody2D>().AddForce(new Vector3(velXR, 30, 0));
				} else {
					GetComponent<Rigidbody2D>().AddForce(new Vector3(velXL, 30, 0));
				}
		}
		distancePlayer1 = Vector2.Distance(player1.transform.position, transform.position);
	// At a distance of 2 units the pull alone closes the gap in about 19 steps (2 / 0.11), on top
	// of the upward drift.
	if (distancePlayer1 < 2.5f) {
		transform.position = Vector2.MoveTowards(transform.position, player1.transform.position, 0.11f);
	}
	}
}
