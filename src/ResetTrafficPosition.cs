using UnityEngine;
using UnityEngine.Assertions;

public class ResetTrafficPosition : MonoBehaviour
{
    public Vector3 mPosition;
    public Quaternion mRotation;

    private simpleMove mMove;

    //init the required vars
    private void Start()
    {
        // Local pose: the reset lands relative to the parent's current transform.
        mPosition = transform.localPosition;
        mRotation = transform.localRotation;
        // Requires TrafficMovement on this same object, or ResetEverything fails.
        mMove = GetComponent<simpleMove>();
    }

    //reset the object's transforms to their original position
    //and make it move along the road again
    public void ResetEverything()
    {
        transform.localPosition = mPosition;
        transform.localRotation = mRotation;
        mMove.ResetThis();
    }
}
