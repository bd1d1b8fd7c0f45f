/*
 * Spawns 400 copies of the particle body at this object's position when it starts.
 */
using UnityEngine;

public class particleBkgd : MonoBehaviour {
	
	public Rigidbody2D particle;
	
	void Start () {
		
		for(int i=0; i<400; i++){
				
					Instantiate(particle, transform.position, transform.rotation);
					
				}
	
	}
	
	void Update () {
		
	}
}
