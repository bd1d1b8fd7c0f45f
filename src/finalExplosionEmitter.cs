/*
 * Spawns 400 copies of the particle prefab at its own position and rotation, all during Start in
 * one frame.
 */
using UnityEngine;

public class finalExplosionEmitter : MonoBehaviour {
	public Rigidbody2D particle;
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < 400; i++) {
			Instantiate (particle, transform.position, transform.rotation);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
