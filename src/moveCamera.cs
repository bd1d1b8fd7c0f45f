/*
 * Eases the camera toward a target position every frame, and while the fondo object reports auto
 * mode it picks a new random target on a fixed cycle and slows the easing.
 */
using UnityEngine;

public class moveCamera : MonoBehaviour {
	float x;
	float y;
	
	float z = -10f;
	
	float lerpSpeed;
	
	int counter;
	
	float slowSpeed = 0.2f;
	float fastSpeed = 0.05f;
	
	bool slowMotion;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once per 250-step cycle of the fondo counter, when the remainder is 245.
		if(GameObject.Find("fondo").GetComponent<fondo>().autoMode && GameObject.Find("fondo").GetComponent<fondo>().autoModeCounter%250==245){
			slowMotion = true;
			x = Random.Range (-7, 7);
			y = Random.Range (-5, 5);
			z = Random.Range (-25,-8);
		}
		
		// Keeps the target within x ±12, y ±9 and z from -30 to 4.
		if(x>12){x=12;}
		if(x<-12){x=-12;}
		if(y>9){y=9;}
		if(y<-9){y=-9;}
		if(z>4){z=4;}
		if(z<-30){z=-30;}
		
		if(slowMotion){lerpSpeed=.01f;} else {lerpSpeed=.03f;}
		
		// Each frame covers 1% (slow) or 3% of the remaining gap, so motion slows near the target.
		transform.position = new Vector3(Mathf.Lerp(transform.position.x, x, lerpSpeed),Mathf.Lerp(transform.position.y, y, lerpSpeed),Mathf.Lerp(transform.position.z, z, lerpSpeed));

	}
}
