/*
 * Caches the control component from this object or a parent on start. Its trigger and update
 * handlers do nothing.
 */
using UnityEngine;

public class grounded : MonoBehaviour
{
    control player;
    // Use this for initialization
    void Start()
    {
        player = this.gameObject.GetComponentInParent<control>();

    }

    void OnTriggerEnter(Collider col)
    {
    }


    void OnTriggerExit(Collider col)
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
