/*
 * Drives one debris piece with a 3D rigidbody. At start it gets a random depth, rotation, scale
 * and one of six sprites, and then each frame it reacts to the player and the boss. It is pushed
 * away from a shaking player, pulled toward a shielded one within a ring, pushed from the boss
 * after deadBoss is set, and put through a 300-frame cycle near the boss during boss mode. It
 * destroys itself once it is far below or far away from the movePoint.
 */
using UnityEngine;

public class peca : MonoBehaviour {
	
	GameObject player1;
	GameObject movePoint;
	GameObject boss;
	
	Vector3 centerBoss;
	Vector3 centerPlayer1;
	
	Color stageColor01 = Color.white;
	
	public bool deadBoss;
	
	bool jump;
	float vel;
	float jumpForce;
	int counter;
	
	float force;
	
	bool bomba;
	int bombaCounter;
	
	int randomSprite;
	
	int finalCounter;
	
	public Sprite piece01;
	public Sprite piece02;
	public Sprite piece03;
	public Sprite piece04;
	public Sprite piece05;
	public Sprite piece06;
	
	void OnTriggerEnter (Collider coll) {
		
		if(coll.gameObject.tag == "bomb" ){
				bomba = true;
				// The random offsets are added to the piece's own world position, so the push also
				// grows with where the piece sits.
				GetComponent<Rigidbody>().AddForce(new Vector3(transform.position.x+Random.Range(-50f,50f),transform.position.y+Random.Range(-50f,50f),transform.position.z+Random.Range(-250f,250f)));
		}
	}
	
	void Start () {
		player1 = GameObject.Find("Player1");
		movePoint = GameObject.Find("movePoint");
		boss = GameObject.FindGameObjectWithTag("boss");
		
		transform.position=new Vector3(transform.position.x, transform.position.y, transform.position.z+Random.Range (-2f, 2f));
		
		
		// Sorting order follows depth at 100 per unit, e.g. z = -1.25 gives -125.
		GetComponent<SpriteRenderer>().sortingOrder = Mathf.RoundToInt(transform.position.z*100);
		
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range (0, 360));
		
		// The integer range leaves out 6, so the values are 0 to 5, one per sprite.
		randomSprite = Random.Range (0, 6);
		
		transform.localScale = new Vector3 (1,1,1)*Random.Range (0.3f, 1f);
		
		if(randomSprite == 0){GetComponent<SpriteRenderer>().sprite = piece01;}
		else if(randomSprite == 1){GetComponent<SpriteRenderer>().sprite = piece02;}
		else if(randomSprite == 2){GetComponent<SpriteRenderer>().sprite = piece03;}
		else if(randomSprite == 3){GetComponent<SpriteRenderer>().sprite = piece04;}
		else if(randomSprite == 4){GetComponent<SpriteRenderer>().sprite = piece05;}
		else if(randomSprite == 5){GetComponent<SpriteRenderer>().sprite = piece06;}
		
		
	}
	
	void Update () {
		
		centerBoss = boss.transform.position-transform.position;
		centerPlayer1 = player1.transform.position-transform.position;
		
		float distanceToPlayer = Vector2.Distance(transform.position, player1.transform.position);
		float distanceToBoss = Vector3.Distance(transform.position, boss.transform.position);
		float distanceMovePoint = Vector3.Distance(transform.position, movePoint.transform.position);
		
		// Within 3 units of a shaking player, pushes the piece outward in proportion to its
		// offset, with a small random push toward negative z, and adds random spin.
		if((distanceToPlayer<3) && (player1.GetComponent<player1>().shake)){
				GetComponent<Rigidbody>().AddForce((new Vector3((transform.position.x-player1.transform.position.x)*.1f,(transform.position.y-player1.transform.position.y)*.1f,Random.Range(0f,-1f)))*50);
				GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,Random.Range(-400f,400f)));
		}
		
		Vector3 pos = transform.position;
		
		// Removes pieces more than 6 units below the movePoint.
		if(pos.y<movePoint.transform.position.y-6){
		Destroy(gameObject);
		}
		
			 // Between 1.5 and 2 units from a shielded player, pulls the piece toward the player
			 // in x and y and gives it a random spin.
			 if((player1.GetComponent<player1>().shield) && (distanceToPlayer>1.5f) && (distanceToPlayer<2)){
				GetComponent<Rigidbody>().AddForce(new Vector3(-centerPlayer1.x,-centerPlayer1.y,0)*10);
				GetComponent<Rigidbody>().angularVelocity = new Vector3 (0,0, Random.Range (-2.5f, 2.5f));		
	}
			
			if(deadBoss){
				
				// Only the first 4 frames after deadBoss push the piece away from the boss.
				finalCounter = finalCounter + 1;
				if(finalCounter<5){
				GetComponent<Rigidbody>().AddForce(-centerBoss*30);
				}
			}
			
			if(distanceMovePoint>20){
				Destroy(gameObject);
			}
			
			// The cycle's forces below are all scaled by force.
			force = 0;
			
			// Within 20 units of the boss in boss mode, counter runs a 300-frame cycle: at 100 a
			// random kick, at 200 a push toward the boss, at 300 a push away, and then a reset.
			if(distanceToBoss<20 && !deadBoss && GameObject.Find("Main Camera").GetComponent<camera>().bossMode){
				counter = counter+1;
				if(counter == 100){
					GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-force,force),Random.Range(-force,force),Random.Range(-force*2,force*2)));
					GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,Random.Range (-force,force)));
				}
				
				if(counter == 200){
				GetComponent<Rigidbody>().AddForce(centerBoss*force);
				}
				
				if(counter == 300){
				GetComponent<Rigidbody>().AddForce(-centerBoss*force);
				GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,Random.Range (-force,force)));
				}
				
				if(counter>300){
					counter =  0;
				}
				
				// Between frames 200 and 300 of the cycle, a piece within 2.7 units of the boss is
				// held still.
				if(counter>200 && counter<300 && distanceToBoss<2.7f){
					GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
					GetComponent<Rigidbody>().angularVelocity = new Vector3 (0,0,0);
				}
			}
			
			// Sets the material back to white every frame.
			GetComponent<Renderer>().material.color = stageColor01;
	}
}
