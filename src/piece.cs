/*
 * Moves one background particle toward a wandering random target near the movePoint. Start places
 * it within 3 units of the movePoint and picks a scale, a rotation target and one of six sprites.
 * Update picks a new target offset and angle every 250 frames. FixedUpdate eases the position and
 * rotation 1% toward that target each physics step.
 */
using UnityEngine;

public class piece : MonoBehaviour {
	
	Vector3 centerPlayer1;
	
	
	public GameObject movePoint;
	public GameObject player1;
	
	
	Color stageColor04;
	
	float randomColor;
	
	public bool deadBoss;
	
	bool jump;
	float vel;
	float jumpForce;
	int counter;
	
	float force;
	
	bool bomba;
	int bombaCounter;
	
	public Sprite particle01;
	public Sprite particle02;
	public Sprite particle03;
	public Sprite particle04;
	public Sprite particle05;
	public Sprite particle06;
	
	int randomSprite;
	
	int finalCounter;
	
	int sortOrder;
	
  int autoModeCounter;
  
	float RangeX;
	float RangeY;
	float RangeZ;
	float RangeRot;

  float lerpSpeed = 0.01f;
	
	void OnTriggerEnter (Collider coll) {
		
		if(coll.gameObject.tag == "bomb" ){
		}
	}
	
	void Start () {
		player1 = GameObject.Find("Player1");
		movePoint = GameObject.Find("movePoint");
		
		transform.position=new Vector3(movePoint.transform.position.x + Random.Range (-3f, 3f), movePoint.transform.position.y + Random.Range (-3f, 3f), movePoint.transform.position.z + Random.Range (-3f, 3f));
		
		// The multiply and modulo run left to right, e.g. z = -4.3 gives -43, then 43, then 43 %
		// 500 = 43, so the order is -99957.
		GetComponent<SpriteRenderer>().sortingOrder = -100000+Mathf.RoundToInt(transform.position.z*10)*-1%500;
		
		RangeRot = Random.Range (0, 360);
		
		randomSprite = Random.Range (0, 6);
		
		transform.localScale = new Vector3 (1,1,1)*Random.Range (0.3f, 1.5f);
		
		if(randomSprite == 0){GetComponent<SpriteRenderer>().sprite = particle01;}
		else if(randomSprite == 1){GetComponent<SpriteRenderer>().sprite = particle02;}
		else if(randomSprite == 2){GetComponent<SpriteRenderer>().sprite = particle03;}
		else if(randomSprite == 3){GetComponent<SpriteRenderer>().sprite = particle04;}
		else if(randomSprite == 4){GetComponent<SpriteRenderer>().sprite = particle05;}
		else if(randomSprite == 5){GetComponent<SpriteRenderer>().sprite = particle06;}
		
		randomColor = Random.Range (-300f, 300f)/1000f;
		
		GetComponent<SpriteRenderer>().color = Color.white;
		
	}
	
	void Update ()
  {
  
                                    
      autoModeCounter=autoModeCounter+1;
      // Fires on frame 5 and every 250 frames after that; the nested integer ranges give whole
      // numbers from -10 to 8 for X and Y and from 0 to 8 for Z, with middle values more likely.
      if(autoModeCounter%250==5){
      RangeX = Random.Range (Random.Range (-10, 0), Random.Range(0, 10));
      RangeY = Random.Range (Random.Range (-10, 0), Random.Range(0, 10));
      RangeZ = Random.Range (Random.Range (0, 0), Random.Range(0, 10));
      
      
      RangeRot = Random.Range (0, 360);
      }
			
	}
	
	void FixedUpdate(){
  
  
  
		// X and Z approach fixed world values, Y approaches the movePoint's height plus RangeY,
		// and 0.04 is added to y on every step.
		transform.position = new Vector3(Mathf.Lerp(transform.position.x, RangeX, lerpSpeed),0.04f + Mathf.Lerp(transform.position.y, movePoint.transform.position.y + RangeY, lerpSpeed),Mathf.Lerp(transform.position.z, RangeZ, lerpSpeed));
		
		// LerpAngle turns the short way round, e.g. from 350 to 10 degrees it passes through 0.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.LerpAngle(transform.eulerAngles.z, RangeRot, lerpSpeed));
	}
}
