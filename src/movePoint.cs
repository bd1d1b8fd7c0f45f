/*
 * Moves this object up by the player's camSpeed each physics step, but while the player's menuMove
 * is set it snaps to two units above the player instead.
 */
using UnityEngine;

public class movePoint : MonoBehaviour {
	
  float camSpeed;
  Color stageColor01;
  Color stageColor02;
  Color stageColor03;
  Color stageColor04;
  GameObject player1;
	
	void Start () {
		player1 = GameObject.Find("Player1");
	}
	
	void Update () {
		if(GameObject.Find("Main Camera").GetComponent<camera>().bossMode){
		}
	}
	
	void FixedUpdate(){
		if(!player1.GetComponent<player1>().menuMove){
		camSpeed = player1.GetComponent<player1>().camSpeed;
		transform.position = new Vector3(transform.position.x, transform.position.y+camSpeed, transform.position.z);
		} else {
			transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y+2, player1.transform.position.z);
			}
	}
}
