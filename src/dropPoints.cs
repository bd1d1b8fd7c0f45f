/*
 * For its first three frames this pushes the item up with force 80 and sideways with a random
 * speed chosen at start. For the first 19 frames it spawns a copy of point at its own position. It
 * removes itself when touched by something tagged "Player1".
 */
using UnityEngine;

public class dropPoints : MonoBehaviour {
	public GameObject movePoint;
	public Rigidbody2D point;
	private float velXL;
	private float velXR;
	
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
	}
	
	void Update () {
	counter++;
	if (counter < 4) {
		// Left of movePoint it gets velXR (0..10, rightward); at or right of it, velXL (−10..0,
		// leftward).
		if (transform.position.x < movePoint.transform.position.x) {
				GetComponent<Rigidbody2D>().AddForce(new Vector3(velXR, 80, 0));
				} else {
				GetComponent<Rigidbody2D>().AddForce(new Vector3(velXL, 80, 0));
				}
		}
		// Frames 1 to 19 each spawn one point, so every item leaves 19 copies, laid down over
		// however long 19 frames take.
		if (counter < 20) {
			Instantiate(point, transform.position, transform.rotation);
		}
	} //update
} //class
