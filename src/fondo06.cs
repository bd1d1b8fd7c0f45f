/*
 * Every 10 physics steps, spawns a fixed row of 30 pieces above movePoint at depth 0, with no
 * random offset. Each row shares one random RGB shift between -0.1 and 0.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class fondo06 : MonoBehaviour {
	
	public GameObject piece;
	public GameObject movePoint;
	GameObject[] peces;
	public GameObject boss;
		
	float posX=0.5f;
	float posY=1f;
	int numX=30;
	float randomColor;
	int numY;
	int counter=0;
	int lowCounter=0;
	int basePoint=0;
	float camSpeed;
	bool bossMode;
	
	void Start () {
		
		movePoint = GameObject.Find ("movePoint");
		boss = GameObject.FindGameObjectWithTag ("boss");
		
		
	}
	
	void FixedUpdate () {
		
		counter++;

		bossMode = GameObject.Find("Main Camera").GetComponent<camera>().bossMode;


		if(counter % 10 < 1){
			randomColor=Random.Range(-100f,100f)/1000f;
			for(int x=0; x<numX; x++){
				
				var lowest=movePoint.transform.position.y+5;
				
				// Runs once per column. The 30 columns span x = -7 to 7.5 around transform.x, and
				// y = movePoint.y + 6 + transform.y.
				for(;lowest < movePoint.transform.position.y+6; lowest++){
					
					var clone= Instantiate(piece, new Vector3(-7+transform.position.x+posX*x,1+transform.position.y+posY*lowest,0),transform.rotation*Quaternion.Euler(0,0,0));
					clone.GetComponent<SpriteRenderer>().color = new Color((clone.GetComponent<SpriteRenderer>().color.r + randomColor), (clone.GetComponent<SpriteRenderer>().color.g + randomColor), (clone.GetComponent<SpriteRenderer>().color.b + randomColor), clone.GetComponent<SpriteRenderer>().color.a);

					
				}

			}
		}

		
		
	}
	
}//FIN CLASS
