using UnityEngine;

public class shadow : MonoBehaviour {

	private GameObject player1;	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

		player1 = GameObject.Find("Player1");
		transform.position = new Vector3(player1.transform.position.x, player1.transform.position.y - 0.4f,0);
		
	}
}
