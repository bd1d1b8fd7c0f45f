/*
 * Spawns one stage's content from start_controller settings. In Awake it places the stage boss at
 * a height set by difficulty. Then, on each physics step, it drops falling pieces in rows above
 * movePoint. While the camera reports the boss more than 18 units away, it also spawns the stage's
 * three enemy kinds on separate timers. The stage number picks the prefabs, and movePoint, found
 * in Start, must exist before FixedUpdate runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class fondo01 : MonoBehaviour {
	
	public GameObject piece;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public GameObject enemy11;
	public GameObject enemy12;
	public GameObject enemy13;
	public GameObject enemy14;
	public GameObject enemy15;
	public GameObject enemy16;
	public GameObject enemy17;
	public GameObject enemy18;
	public GameObject wall1;
	public GameObject wall2;
	public GameObject wall3;
	public GameObject wall4;
	public GameObject wall5;
	public GameObject wall6;
	public GameObject wall7;
	public GameObject wall8;
	public GameObject wall9;
	public GameObject wall10;
	public GameObject boss1;
	public GameObject boss2;
	public GameObject boss3;
	public GameObject boss4;
	public GameObject boss5;
	public GameObject boss6;
	public GameObject boss7;
	public GameObject noBoss;
	public GameObject heart;
	public GameObject bomb;
	GameObject clone02;
	GameObject clone03;
	GameObject clone04;
	GameObject clone05;
	
	public int randomPiece;
	/// <summary>
	/// Copied from start_controller.stage on every FixedUpdate, so any Inspector value is
	/// overwritten; stage n selects enemy prefabs 3n+1, 3n+2 and 3n+3.
	/// </summary>
	public int randomEnemy1;
	public int randomBoss;
	public int positionBoss;
	public int randomWall;
	float posX=0.5f;
	float posY=1f;
	int numX=12;
	int numY=50;
	public GameObject movePoint;
	float randomX;
	float randomZ;
	float randomColor;
	int counter=0;
	int lowCounter=0;
	int basePoint=0;
	float camSpeed;
	float bossDistance;
	
	void Awake () {


		// Any difficulty other than 1 or 2 leaves positionBoss at its default of 0.
		if (start_controller.dificulty == 1) {
			positionBoss=400;
		}
		
		if (start_controller.dificulty == 2) {
			positionBoss=10;
		}
			
			
		
		// Stages 0-5 place their boss at height positionBoss; stage 6 ignores difficulty and
		// spawns boss7 at the origin; any other stage gets noBoss.
		if (start_controller.stage == 0) {
			Instantiate(boss1, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}else if(start_controller.stage == 1) {
			Instantiate(boss2, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}else if(start_controller.stage == 2) {
			Instantiate(boss3, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}else if(start_controller.stage == 3) {
			Instantiate(boss4, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}else if(start_controller.stage == 4) {
			Instantiate(boss5, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}else if(start_controller.stage == 5) {
			Instantiate(boss6, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}else if(start_controller.stage == 6) {
			Instantiate(boss7, new Vector3(0, 0), transform.rotation * Quaternion.Euler(0, 0, 0));
		} else {
			Instantiate(noBoss, new Vector3(0, positionBoss), transform.rotation * Quaternion.Euler(0, 0, 0));
		}

	}

	void Start () {
		
		movePoint = GameObject.Find ("movePoint");
	}
	
	void FixedUpdate () {

		randomEnemy1 = start_controller.stage;
		randomPiece = start_controller.stage;
		randomWall = start_controller.stage;
		
		counter++;
		// Looked up by name on every step; distanceToBoss gates the enemy spawning below.
		bossDistance = GameObject.Find("Main Camera").GetComponent<camera>().distanceToBoss;
		// The first 100 steps spawn nothing. For positive ints, x % n < 1 means x % n == 0, so
		// each timer fires on multiples of its period. With this gate, pieces first appear at step
		// 120 and the first offset roll is at 160. Enemies first appear at 108, 167 and 263.
		if (counter > 100) {
			

			if(counter % 80 < 1){
				// Integer Range: randomX is a whole number from -10 to 9 and randomZ from 0 to 4,
				// each held for 80 steps.
				randomX=Random.Range(-10,10);
				randomZ=Random.Range(0,5);
			}
			if(counter % 20 < 1){
				// Random.Range(0,0) returns 0, and 0/100 is integer division, so randomColor is
				// always -0.5. The enemy tint lines below therefore subtract 0.5 from each RGB
				// channel.
				randomColor= -0.5f+Random.Range(0,0)/100;

				// Stage 6 and above get no falling pieces.
				if(start_controller.stage < 6){
					for(int x=0; x<numX; x++){

						var lowest= movePoint.transform.position.y+5;
						
						// Runs exactly once: lowest starts at movePoint.y+5, below the bound of
						// +6, and after ++ it equals +6. So each pass places one piece per column,
						// 12 in all.
						for(;lowest < movePoint.transform.position.y+6; lowest++){

						// x spans -2.5 to 3.0 in 0.5 steps, plus transform.x and randomX; y is
						// transform.y + movePoint.y + 8. Example: with movePoint.y = 10, the
						// transform at the origin and randomX = -4, column 0 lands at (-6.5, 18).
						var clone= Instantiate(piece, new Vector3(-2.5f+transform.position.x+posX*x+randomX,3+transform.position.y+posY*lowest,randomZ),transform.rotation*Quaternion.Euler(0,0,0));
						// Pieces use a 3D Rigidbody and start falling at 1 unit per second.
						clone.GetComponent<Rigidbody>().velocity =  Vector3.down*1;

						
						}
						
					}
				}
				
			}



			// No enemies spawn while the camera's distanceToBoss is 18 or less.
			if(bossDistance>18){


			// Every 18 steps, spawns the stage's first enemy type at a random x between -2 and 2,
			// four units above movePoint.
			if(counter % 18 < 1){
				if(randomEnemy1==0){
					clone02= Instantiate(enemy1, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+4),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==1){
					clone02= Instantiate(enemy4, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+4),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==2){
					clone02= Instantiate(enemy7, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+4),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==3){
					clone02= Instantiate(enemy10, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+4),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==4){
					clone02= Instantiate(enemy13, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+4),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==5){
					clone02= Instantiate(enemy16, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+4),transform.rotation*Quaternion.Euler(0,0,0));}
				// Adds randomColor to each RGB channel of the spawned enemy's sprite color and
				// keeps its alpha.
				clone02.GetComponent<SpriteRenderer>().color = new Color((clone02.GetComponent<SpriteRenderer>().color.r + randomColor), (clone02.GetComponent<SpriteRenderer>().color.g + randomColor), (clone02.GetComponent<SpriteRenderer>().color.b + randomColor), clone02.GetComponent<SpriteRenderer>().color.a);
			}

			
			// Every 167 steps, spawns the second enemy type, three units above movePoint.
			if(counter % 167 < 1){
				if(randomEnemy1==0){
					clone02= Instantiate(enemy2, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==1){
					clone02= Instantiate(enemy5, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==2){
					clone02= Instantiate(enemy8, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==3){
					clone02= Instantiate(enemy11, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==4){
					clone02= Instantiate(enemy14, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==5){
					clone02= Instantiate(enemy17, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				clone02.GetComponent<SpriteRenderer>().color = new Color((clone02.GetComponent<SpriteRenderer>().color.r + randomColor), (clone02.GetComponent<SpriteRenderer>().color.g + randomColor), (clone02.GetComponent<SpriteRenderer>().color.b + randomColor), clone02.GetComponent<SpriteRenderer>().color.a);
			}
			
			// Every 263 steps, spawns the third and least frequent type, also three units above
			// movePoint.
			if(counter % 263 < 1){
				if(randomEnemy1==0){
					clone02= Instantiate(enemy3, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==1){
					clone02= Instantiate(enemy6, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==2){
					clone02= Instantiate(enemy9, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==3){
					clone02= Instantiate(enemy12, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==4){
					clone02= Instantiate(enemy15, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				else if(randomEnemy1==5){
					clone02= Instantiate(enemy18, new Vector3(Random.Range(-200f,200f)/100f,movePoint.transform.position.y+3),transform.rotation*Quaternion.Euler(0,0,0));}
				clone02.GetComponent<SpriteRenderer>().color = new Color((clone02.GetComponent<SpriteRenderer>().color.r + randomColor), (clone02.GetComponent<SpriteRenderer>().color.g + randomColor), (clone02.GetComponent<SpriteRenderer>().color.b + randomColor), clone02.GetComponent<SpriteRenderer>().color.a);
			}
			}

		}



				
	}
}//FIN CLASS
