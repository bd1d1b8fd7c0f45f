/*
 * Slides a power-up toward Player1 each frame while within 2.5 units, and removes it when Player1
 * touches it.
 */
using UnityEngine;

public class powerUp : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player1")
        {
          
            Destroy(gameObject);
        }

    }
    GameObject player1;
    float distancePlayer1;
    // Use this for initialization
    void Start () {
        player1 = GameObject.Find("Player1");
    }
	
	// Update is called once per frame
	void Update () {
        distancePlayer1 = Vector2.Distance(player1.transform.position, transform.position);
        if (distancePlayer1 < 2.5f)
        {
            // Moves at most 0.11 units per frame, so the drift speed follows the frame rate.
            transform.position = Vector2.MoveTowards(transform.position, player1.transform.position, 0.11f);
        }

    }



}
