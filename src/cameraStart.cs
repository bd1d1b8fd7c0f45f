/*
 * Sways this object back and forth diagonally in x and y, with no time scaling.
 */
using UnityEngine;

public class cameraStart : MonoBehaviour {

    private float cameramoveX;
    private float cameramoveY = -0.004f;
    private float cameramoveZ = 0.001f;
    private int counter;
	

	void Start ()
    {
	
	}
	
	
	void Update ()
    {
        counter++;
        
            // The counter advances by 3 per frame, so about 33 frames move one way before 33
            // frames move back. Because 200 is not a multiple of 3, the phase drifts from cycle to
            // cycle.
            counter++;
            counter++;
            if (counter % 200 < 100)
            {
                cameramoveX = -0.004f;
                cameramoveY = -0.004f;
                cameramoveZ = 0;
            }
            else
            {
                cameramoveX = 0.004f;
                cameramoveY = 0.004f;
                cameramoveZ = -0;
            }
      
        transform.position = new Vector3(transform.position.x + cameramoveX, transform.position.y + cameramoveY, transform.position.z + cameramoveZ);
    }
}
