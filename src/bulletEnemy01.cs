/*
 * Handles an enemy bullet's lifetime and drawing order. It is destroyed on touching the tags
 * checked in OnTriggerEnter2D, and also on enemy or boss contact while shieldReject is set. Each
 * physics step it is carried upward by the camera's camSpeedSteady and is removed when too far
 * from the camera or once the player1 component reports deadBoss. Start must find Main Camera and
 * Player1 before FixedUpdate reads them.
 */
using UnityEngine;

public class bulletEnemy01 : MonoBehaviour {

    private GameObject camera;
    private GameObject boss01;
    private GameObject player1;
    public bool shieldReject;
    public bool deadBoss;
    public Rigidbody2D explosion;
    private float camSpeed;
    private int sortOrder;



    // Use this for initialization
    void Start()
    {
        camera = GameObject.Find("Main Camera");
        boss01 = GameObject.Find("boss01");
        player1 = GameObject.Find("Player1");

    }

    void OnTriggerEnter2D(Collider2D coll)
    {  
        if (coll.gameObject.tag == "bomb")
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (coll.gameObject.tag == "Player1")
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (coll.gameObject.tag == "obstacle")
        {

            Destroy(gameObject);

        }
        if (coll.gameObject.tag == "biga")
        {

            Destroy(gameObject);

        }
        if (coll.gameObject.tag == "wall")
        {
          
            Destroy(gameObject);
        }
        if (shieldReject)
        {
            if (coll.gameObject.tag == "enemy" || coll.gameObject.tag == "boss" || coll.gameObject.tag == "wall" )
            {

                Destroy(gameObject);

            }
            
        }
   

    }

    void Update()
    {
        sortOrder++;
        // Cycles the order through -100000 to -99501, keeping these sprites behind higher orders.
        // Example: on the 501st frame the order wraps back to -99999.
        GetComponent<SpriteRenderer>().sortingOrder = -100000 + (sortOrder % 500);
    }
 
    void FixedUpdate()
    {
        deadBoss = player1.GetComponent<player1>().deadBoss;
        camSpeed = camera.GetComponent<camera>().camSpeedSteady;

        // Adding camSpeedSteady each step keeps the bullet moving with the upward scroll on top of
        // its own velocity.
        transform.localPosition = new Vector3(transform.position.x, transform.position.y + camSpeed, transform.position.z);
        // This is a 3D distance, so any z gap to the camera counts toward the limit of 14.
        float distanceCam = Vector3.Distance(transform.position, camera.transform.position);
        if (distanceCam > 14)
        {
            Destroy(gameObject);
        }

        if (deadBoss)
        {
            Destroy(gameObject);
        }
    }
}
