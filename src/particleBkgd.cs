using UnityEngine;

public class particleBkgd : MonoBehaviour {
	
	public Rigidbody2D particle;
	int counter;
	
	void Start () {
		
		for(int lp=0; lp<400; lp++){
				
					Instantiate(particle, transform.position, transform.rotation);
					
				}
	
	}
	
	void Update () {
		
	}
}
