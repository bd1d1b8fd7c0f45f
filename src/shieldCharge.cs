/*
 * Spins this object five degrees per frame and hides its renderer while Player1's player1
 * component has shield set, showing it otherwise.
 */
using UnityEngine;

public class shieldCharge : MonoBehaviour {

	GameObject player1;
	GameObject shield;
	private float randomSpeed;

	private float size=0.6f;
	private float topSize=5f;


	
	void Start () 
	{
	
		randomSpeed = Random.Range(-25f, 25f);
		player1 = GameObject.Find("Player1");
		shield = GameObject.Find("shieldWind");
	}
	
	// Update is called once per frame
	void Update () {

		// From the starting 0.6 the first frame gives 0.5, which is reset to 1; after that each
		// frame gives 0.9, which is reset to 1.
		size = size - 0.1f; 

		if ( size>0 ){
			size = 1;
		}

		transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z+5);

		if ( player1.GetComponent<player1>().shield ){
			GetComponent<Renderer>().enabled = false;
		} else{
			GetComponent<Renderer>().enabled = true;
		}

	}
}
