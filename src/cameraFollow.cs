/*
 * Places this object behind and above a target, easing each Euler angle toward the target's angles
 * every frame. FixedUpdate only keeps perspective within 0 to 22. LateUpdate does nothing while
 * target is unset.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour {
    public GameObject target;

    public float perspective;
    private Vector3 offset;
    public float dampingX = 0.002f;
    public float dampingY = 0.18f;
    public float dampingZ = 1f;
    public float height = 18f;
    public float distance = 4f;
	// Use this for initialization
	void Start () 
    {

	}
    void FixedUpdate()
    {

        if (perspective <= 0)
        {
            perspective = 0;
        }
        if (perspective >= 22 )
        {
            perspective = 22;
        }
    }
	void LateUpdate()
    {
        

        if (!target)
            return;
        // These assignments override any inspector values every frame, so each angle always closes
        // 5 percent of its gap.
        dampingY = 0.05f;
        dampingX = 0.05f;
        dampingZ = 0.05f;
        float currentAngleY = transform.eulerAngles.y;
        float desiredAngleY = target.transform.eulerAngles.y;
        float currentAngleX = transform.eulerAngles.x;
        float desiredAngleX = target.transform.eulerAngles.x;
        float currentAngleZ = transform.eulerAngles.z;
        float desiredAngleZ = target.transform.eulerAngles.z;

        // LerpAngle takes the short way around, so moving from 350 to 10 degrees passes through 0.
        float angleY = Mathf.LerpAngle(currentAngleY, desiredAngleY, dampingY);
        float angleX = Mathf.LerpAngle(currentAngleX, desiredAngleX, dampingX);
        float angleZ = Mathf.LerpAngle(currentAngleZ, desiredAngleZ, dampingZ);




        Quaternion rot = Quaternion.Euler(angleX, angleY, angleZ);

        // The steps run in this order: the camera is placed distance units back along the smoothed
        // rotation, it is set to the smoothed angles, and only then is it raised by height along
        // its own up axis.
        transform.position = target.transform.position;
        transform.position -= rot * Vector3.forward * distance;
        transform.LookAt(target.transform);
     transform.eulerAngles = new Vector3(angleX, angleY, angleZ);
        transform.position += transform.up * height;
	}
}
