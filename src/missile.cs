/*
 * Homes a missile on the nearest object tagged piece. Each physics step rescans those objects and
 * keeps the closest one. While the target sits less than 2.5 above movePoint, the missile turns
 * along its velocity and is pulled toward the target; otherwise it only thrusts forward. Touching
 * a boss, enemy or wall destroys it.
 */
using UnityEngine;


public class missile : MonoBehaviour {
	public int missileDuration = 10;
	public float missileSpeed = 5;
	GameObject player1;
	GameObject camera;
	GameObject movePoint;

	float closestHeight;
	float distance = Mathf.Infinity;
	float counter;
	public Rigidbody2D explosion;


	GameObject[] gos;
	GameObject closest;

	void OnTriggerEnter2D(Collider2D coll) {

		if (coll.gameObject.tag == "boss") {
			Destroy (gameObject);
		}
		if (coll.gameObject.tag == "enemy") {
			Destroy (gameObject);
		}
		if (coll.gameObject.tag == "wall") {
			Destroy (gameObject);
		}
	}

	void Start () {
		player1 = GameObject.Find ("Player1");
		camera = GameObject.Find ("Main Camera");
		movePoint = GameObject.Find ("movePoint");
	}

	void FixedUpdate () {
		camera = GameObject.Find ("Main Camera");
		movePoint = GameObject.Find ("movePoint");
		// distance resets only when the target is gone. A new object therefore replaces the
		// current target only if it is nearer than the squared distance recorded when the current
		// one was chosen.
		if (closest == null) {
			distance = Mathf.Infinity;
			gos = GameObject.FindGameObjectsWithTag ("piece");
		} else {
			gos = GameObject.FindGameObjectsWithTag ("piece");
		}


		// The bounds are squared to compare with sqrMagnitude, so candidates must lie within 1000
		// units.
		float minD = 0;
		float maxD = 1000;
		minD *= minD;
		maxD *= maxD;

		foreach (GameObject go in gos) {
			Vector3 diff = go.transform.position - transform.position;
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance && curDistance >= minD && curDistance <= maxD) {
				closest = go;
				distance = curDistance;
			}
		}

		if (closest != null) {
			closestHeight = closest.transform.position.y - movePoint.transform.position.y;
		}

		if (closestHeight < 2.5f) {
			Vector2 v = gameObject.GetComponent<Rigidbody2D> ().velocity;
			if (v != Vector2.zero) {
				float angle = Mathf.Atan2 (v.y, v.x) * Mathf.Rad2Deg;
				// The -90 offset turns the sprite's up axis, which AddRelativeForce pushes along,
				// onto the velocity direction.
				transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.AngleAxis (-90 + angle, Vector3.forward), Time.deltaTime * 10f);
			}
			GetComponent<Rigidbody2D> ().AddRelativeForce (Vector2.up * 4);
			if (closest != null) {
				GetComponent<Rigidbody2D> ().AddForce ((closest.transform.position-transform.position)*missileSpeed*Time.smoothDeltaTime);
			}

		}
		else {
			GetComponent<Rigidbody2D> ().AddRelativeForce (Vector2.up * 5);
		}

		counter += Time.deltaTime * 60;
	}
}
