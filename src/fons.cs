/*
 * Spins its object on all three axes, the angle growing by vel degrees per second of game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class fons : MonoBehaviour {
	
	public Rigidbody2D projectile;
	public float rotation;
	public float vel = 10;




	
	void Start () {

	}
	
	
	void Update () {

		rotation = vel*Time.time;
		transform.eulerAngles = new Vector3(transform.rotation.x+rotation,transform.rotation.y+rotation,transform.rotation.z+rotation);



	}
}
