/*
 * Each physics step pulls this object most of the way to Player1, then nudges it slightly down.
 */
using UnityEngine;

public class satelite : MonoBehaviour {

	private GameObject player1;

	void Awake() {
		player1 = GameObject.Find("Player1");
	}

	void FixedUpdate () 
	{

		transform.position = (Vector3.Lerp(transform.position,player1.transform.position,0.8f)+(Vector3.up*(-0.03f)));
	}
}
