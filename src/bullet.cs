/*
 * Moves nothing itself; it only decides when a bullet object is removed. Contact with the tags
 * checked below destroys it, and some contacts also spawn an explosion or add 100 score. Each
 * frame it is also destroyed once it is more than 4 units above movePoint, or after about 150
 * frames of life at 60 Hz.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

  private float lifeDuration;
    private float distance;
    private GameObject movePoint;
    public Rigidbody2D explosion;

	void Start () {
	
	}
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "enemy")
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);

        }
        if (coll.gameObject.tag == "Main Camera")
        {
            Destroy(gameObject);
        }
 
        if (coll.gameObject.tag == "boss")
        {
            Instantiate(explosion, transform.position, transform.rotation);
            // The boss branch alone credits score, adding to the player1 component on the object
            // named Player1.
            GameObject.Find("Player1").GetComponent<player1>().score += 100;
           
            Destroy(gameObject);
            
        }
        if (coll.gameObject.tag == "obstacle")
        {
          
          Destroy(gameObject);

        }
        if (coll.gameObject.tag == "wall")
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (coll.gameObject.tag == "shield")
        {

            Destroy(gameObject);
        }
    
    }
	
	void Update () 
	{
        // Looks up movePoint every frame, so the object named movePoint must exist for as long as
        // any bullet does.
        movePoint = GameObject.Find("movePoint");
        distance = transform.position.y - movePoint.transform.position.y;
        if (distance > 4)
        {
            Destroy(gameObject);
        }
        // Counts in 60 Hz frame units, so the limit of 150 is about 2.5 seconds whatever the frame
        // rate.
        lifeDuration += Time.deltaTime * 60;
        if (lifeDuration >= 150)
        {
            Destroy(gameObject);
        }

	}
}
