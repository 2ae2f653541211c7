/*
 * Every frame, casts a ray from this object along world negative Z. A collider tagged slow1 or
 * slow2 makes it pass speed1 or speed2 to the hoMove component on the same object.
 */
using UnityEngine;

public class DetectColliderforspeed : MonoBehaviour
{
    RaycastHit hit;
    private float distanceToGround;
    public float speed1;
    public float speed2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(transform.position, -Vector3.left * 1F);
        // No max distance is given, so the ray is unlimited in length; the 1F only scales the
        // direction.
        if (Physics.Raycast(transform.position, -Vector3.forward * 1F, out hit))
        {
            if (hit.collider.tag == "slow1")
            {
                GetComponent<hoMove>().ChangeSpeed(speed1);
            }
            if(hit.collider.tag == "slow2")
            {
                GetComponent<hoMove>().ChangeSpeed(speed2);
            }
        }
    }
}
