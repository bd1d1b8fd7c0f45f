/*
 * Turns particle emission on or off each frame to follow Player1's shield flag, and spins the
 * object backwards five degrees per frame unless the pause menu reports its menu flag as set.
 */
using UnityEngine;

public class shieldWind : MonoBehaviour {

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

		size = size + 0.1f; 

		if ( size>1 ){
			size = 0f;
		}

		// The pause menu is looked up by path every frame, and rotation halts while menuPause.menu
		// is true.
		if ( !GameObject.Find("Canvas/menuPause").GetComponent<menuPause>().menu ){
			transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z-5);
		}

		if ( player1.GetComponent<player1>().shield ){
			GetComponent<ParticleSystem>().enableEmission = true;
		} else{
			GetComponent<ParticleSystem>().enableEmission = false;
		}

	}
}
