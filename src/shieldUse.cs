/*
 * Spins this object five degrees per frame and enables its renderer and CircleCollider2D together
 * only while Player1's player1 component has shield set, so the shield collides only when it is
 * visible.
 */
using UnityEngine;

public class shieldUse : MonoBehaviour {

	GameObject player1;
	private float randomSpeed;

	private float size=0.6f;
	private float topSize=5f;


	
	void Start () 
	{
	
		player1 = GameObject.Find("Player1");
		randomSpeed = Random.Range(-25f, 25f);
	}
	
	// Update is called once per frame
	void Update () {

		// size climbs by 0.1 each frame from 0.6 and drops back to 0 once it passes 1.2.
		size = size + 0.1f; 
		if ( size>1.2f ){
			size = 0f;
		}

		transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z+5);

		if ( player1.GetComponent<player1>().shield ){
			GetComponent<Renderer>().enabled = true;
			GetComponent<CircleCollider2D>().enabled = true;
		} else{
			GetComponent<Renderer>().enabled = false;
			GetComponent<CircleCollider2D>().enabled = false;
		}

	}
}
