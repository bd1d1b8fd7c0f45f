/*
 * Ends a stage without a boss fight: when the movePoint is less than 2 units below the boss
 * marker, or past it, and no enemy or wall remains, it sets the player's deadBoss flag.
 */
using UnityEngine;

public class noBoss : MonoBehaviour {
	
	public GameObject player1;
	public GameObject bossPoint01;
	
	public GameObject movePoint;
	
	public GameObject[] enemys;
	public GameObject[] walls;
	
	float distanceToBoss;
	
	void Start () {
		bossPoint01 = GameObject.FindGameObjectWithTag("boss");
		player1 = GameObject.Find("Player1");
		movePoint = GameObject.Find("movePoint");
	}
	
	void Update () {
		distanceToBoss = bossPoint01.transform.position.y-movePoint.transform.position.y;
		
		if(distanceToBoss<2){
			enemys = GameObject.FindGameObjectsWithTag("enemy");
			walls = GameObject.FindGameObjectsWithTag("wall");
			if(walls.Length==0 && enemys.Length==0){
				player1.GetComponent<player1>().deadBoss = true;
			}
		}
	}
}
