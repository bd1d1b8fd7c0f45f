/*
 * Runs an enemy that acts only while its height is within 3 units of the movePoint object: it
 * steps toward the height of the object tagged Player1 and fires four bullets, down, right, left
 * and up, on a timer. OnTriggerEnter2D counts hits, and each physics step FixedUpdate checks life
 * and, at zero, spawns an explosion, credits score and destroys the enemy.
 */
using UnityEngine;

public class box : MonoBehaviour {

    private GameObject movePoint;
    public GameObject player1;
    private float bulletCounter;
    private float bulletCounter2;
    public float Xspeed;
    /// <summary>
    /// Starting at 1 means one hit from either tag below is enough for the death check.
    /// </summary>
    private int life = 1;
    public float  Yspeed = 1f;
    public Rigidbody2D projectile;
    public Rigidbody2D explosion;



	void Start ()
	{
        movePoint = GameObject.FindGameObjectWithTag("movePoint");
        player1 = GameObject.FindGameObjectWithTag ("Player1");
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "myBullet01") 
        {
            life--;

        }
        if (coll.gameObject.tag == "bomb")
        {
            life--;
        }
    }
  
    void FixedUpdate()
    {
        // Both counters grow in 60 Hz frame units, start at zero and reset together, so both
        // volleys fire in the same step. They keep counting outside the active window, so a volley
        // can fire on the first step inside it.
        bulletCounter += Time.deltaTime * 60;
        bulletCounter2 += Time.deltaTime * 60;
        float distance = transform.position.y - movePoint.transform.position.y;
        if (distance < 3 && distance > -3)
        {
            // At equal height the else branch still moves it up, so it steps back and forth by
            // Yspeed around the player's y.
            if (transform.position.y > player1.transform.position.y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - Yspeed, transform.position.z);

            }
            else
                transform.position = new Vector3(transform.position.x, transform.position.y + Yspeed, transform.position.z);



            // This is always the zero vector. Example: Vector3.down*45 is clamped to length 1 and
            // then scaled by 2.5, giving a downward speed of 2.5.
            Vector3 targetDir = transform.position - transform.position;

            if (bulletCounter >= 35)
            {
                bulletCounter = 0;
                Rigidbody2D bulletIns2 = Instantiate(projectile, transform.position + targetDir + Vector3.down*0.5f, transform.rotation);
                bulletIns2.velocity = Vector3.ClampMagnitude(transform.TransformDirection(targetDir + Vector3.down*45), 1f) * 2.5f;
                Rigidbody2D bulletIns3 = Instantiate(projectile, transform.position + targetDir + Vector3.right*0.5f, transform.rotation);
                bulletIns3.velocity = Vector3.ClampMagnitude(transform.TransformDirection(targetDir + Vector3.right * 45), 1f) * 2.5f;

            }
            if (bulletCounter2 >= 35)
            {
                bulletCounter2 = 0;
                Rigidbody2D bulletIns = Instantiate(projectile, transform.position + targetDir + Vector3.left*0.5f, transform.rotation);
                bulletIns.velocity = Vector3.ClampMagnitude(transform.TransformDirection(targetDir + Vector3.left * 45), 1f) * 2.5f;
                Rigidbody2D bulletIns4 = Instantiate(projectile, transform.position + targetDir + Vector3.up*0.5f, transform.rotation);
                bulletIns4.velocity = Vector3.ClampMagnitude(transform.TransformDirection(targetDir + Vector3.up * 45), 1f) * 2.5f;

            }
        



       
        }
        if (life <= 0)
        {
            Instantiate(explosion, transform.position, transform.rotation);
            GameObject.Find("movePoint/Player1").GetComponent<player1>().score += 150;
            Destroy(gameObject);
        }
    }
}
