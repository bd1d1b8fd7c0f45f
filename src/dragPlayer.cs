/*
 * Moves this object up by the camera's camSpeed on every physics step and clamps it into a window
 * tied to the camera position. It then copies that position onto player1, unless player1's
 * deadBoss flag is set, and adds key-driven forces to its own Rigidbody2D. A force added in one
 * step is only checked against the bounds by the next step's clamp.
 */
using UnityEngine;
using UnityEngine.UI;

public class dragPlayer : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 scanPos;
	private Vector3 offset;
	public GameObject player1;
	public GameObject camera;
	
	float minY;
	float maxY;
	float minX = -2.5F;
	float maxX = 2.5F;
	
	public float camSpeed;

	void Start () {

	}
	
	void FixedUpdate () {
		
		// camSpeed is read again on every step, so a change on the camera component takes effect
		// at once.
		camSpeed = camera.GetComponent<camera>().camSpeed;
		transform.position = new Vector2(transform.position.x, transform.position.y + camSpeed);
		
		minY = 0;
		maxY = 4.7f;
		
		minX = -2.5F;
		maxX = 2.5F;
		
		//if player go outside the bounds fix position
		if (transform.position.x < minX){
			transform.position = new Vector2(minX, transform.position.y);
		}
		if (transform.position.x > maxX){
			transform.position = new Vector2(maxX, transform.position.y);
		}
		// The vertical window runs from camera y − 4.6 to camera y + 4.7; with the camera at y =
		// 10 the object stays between 5.4 and 14.7, while x is kept within −2.5..2.5 whatever the
		// camera does.
		if (transform.position.y < camera.transform.position.y -4.6f + minY) {
			transform.position = new Vector2(transform.position.x, camera.transform.position.y -4.6f + minY);
		}
		if (transform.position.y > camera.transform.position.y +  maxY) {
			transform.position = new Vector2(transform.position.x, camera.transform.position.y + maxY);	
		}

		// Once deadBoss is true, player1 no longer follows this object, though this object keeps
		// moving and clamping.
		if (player1.GetComponent<player1>().deadBoss==false) {
		player1.transform.position = transform.position;
		}

		// Only near-full deflection past ±0.9 counts, and each axis gets at most one force of size
		// moveRatio per step.
		if (Input.GetAxis("HorizontalKeys") > 0.9F) {
			GetComponent<Rigidbody2D>().AddForce(new Vector2(start_controller.moveRatio, 0));
		} else if (Input.GetAxis("HorizontalKeys") < -0.9F) {
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-start_controller.moveRatio, 0));
		}
		if (Input.GetAxis("VerticalKeys") > 0.9F) {
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, start_controller.moveRatio));
		} else if (Input.GetAxis("VerticalKeys") < -0.9F) {
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -start_controller.moveRatio));
		}
	} // update
}// class
