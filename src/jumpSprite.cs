/*
 * Animates a jump. This object rises above and behind the hidden Player1 along a falling arc, then
 * restores the player's rendering, jumping and shooting and destroys itself.
 */
using UnityEngine;

public class jumpSprite : MonoBehaviour {

	GameObject player1;
	float jumpForce;
	float vel = 0.1f;

	void Start () {

		player1 = GameObject.Find ("Player1");
		player1.GetComponent<Renderer> ().enabled = false;
		player1.GetComponent<player1> ().jump = true;
		player1.GetComponent<player1> ().canShot = false;
	}

	void Update () {
		// vel drops 0.004 per frame from 0.1, so jumpForce peaks at 1.2 near frame 25 and falls
		// below zero near frame 50.
		vel -= 0.004f;
		jumpForce += vel;
		if (jumpForce < 0) {

			player1.GetComponent<player1> ().jump = false;
			player1.GetComponent<Renderer> ().enabled = true;
			player1.GetComponent<player1> ().canJump = true;
			player1.GetComponent<player1> ().canShot = true;

			Destroy (gameObject);
		}
		transform.position = new Vector3 (player1.transform.position.x, player1.transform.position.y+jumpForce, player1.transform.position.z-jumpForce);
	}
}
