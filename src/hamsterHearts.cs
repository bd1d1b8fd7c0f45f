/*
 * Moves its object upward a little faster each frame, by counter times 0.0001, for about 30
 * frames. It then destroys only this component, leaving the object where it stopped.
 */
using UnityEngine;

public class hamsterHearts : MonoBehaviour
{

    private int counter;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        counter++;
        if (counter > 30)
        {
            Object.Destroy(this);
        }

        transform.position = new Vector3(transform.position.x, transform.position.y + counter * 0.0001f, transform.position.z);

    }
}
