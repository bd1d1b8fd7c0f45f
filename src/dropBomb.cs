/*
 * Removes this dropped item when something tagged "Player1" touches it, and at start picks a
 * rightward speed in 0..10 and a leftward one in −10..0.
 */
using UnityEngine;

public class dropBomb : MonoBehaviour {
	public GameObject movePoint;
	private float velXR;
	private float velXL;

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag == "Player1"){
		Destroy(this.gameObject);
		}
	}

	int counter = 0;
	void Start () {
		velXR = Random.Range(0f,10f);
		velXL = Random.Range(-10f,0f);
	}

	void Update () {
	counter++;
	if (counter < 4) {
		if (transform.position.x < movePoint.transform.position.x) {
				} else {
				}
		}
	}
}
