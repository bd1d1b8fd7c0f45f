/*
 * A heart pickup. When Player1 comes within 1 unit, it adds one heart to start_controller.hearts,
 * capped at 6, and removes itself. A trigger touch by a collider tagged Player1 removes it without
 * adding a heart.
 */
using UnityEngine;

public class heartItem
	:MonoBehaviour
{
	private GameObject	player1;

	private float		player1Distance;

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "Player1")
		{
			Object.Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start()
	{
		player1 = GameObject.Find("Player1");

	}

	// Update is called once per frame
	void Update()
	{
		player1Distance = Vector2.Distance(transform.position, player1.transform.position);
		if (player1Distance <= 1f)
		{
			if (start_controller.hearts < 6)
			{
				start_controller.hearts += 1;
			}

			Object.Destroy(gameObject);
		}
	}
}
