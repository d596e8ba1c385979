using UnityEngine;

public class ResetPlayerPosition : MonoBehaviour
{
    public Vector3 mPosition;
    public Quaternion mRotation;


    //initialize the needed vars
    private void Start()
    {
        // Captures the world-space pose once, so ResetEverything must not run before Start.
        mPosition = transform.position;
        mRotation = transform.rotation;
    }

    //reset the object's transforms to their original position
    public void ResetEverything()
    {
        transform.position = mPosition;
        transform.rotation = mRotation;
    }
}
