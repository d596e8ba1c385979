/*
 * Moves an object along the path waypoints and loops it back to path[0]. Start saves the starting
 * index and local position for ResetThis. Without hasCurves the object turns to face path[index]
 * and drives forward. With hasCurves, Moving turns toward the current waypoint and steps onto it,
 * and triggers advance index. STOP blocks only the trigger handling, not the movement.
 */
using UnityEngine;

public class simpleMove : MonoBehaviour
{
    public Transform[] path;
    public float speed = 50.0f;
    public int index = 1;
    public bool STOP;
    int mFIndex;
    public bool hasCurves;

    Vector3 m_Pos;

    Vector3 mLocalPos;

    public bool isRotating;

    public void ResetThis()
    {
        STOP = false;
        index = mFIndex;
        transform.localPosition = mLocalPos;
    }

    void Start()
    {
        mFIndex = index;
        mLocalPos = transform.localPosition;
    }

    void Moving()
    {
        Vector3 currentCurvePos = path[index].position;

        Quaternion directionOfCurve = Quaternion.LookRotation(currentCurvePos - transform.position);
        Quaternion teleportOfCurve = Quaternion.LookRotation(path[index].position - transform.position);

        if (!isRotating)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, teleportOfCurve, Time.deltaTime * 4);
        }
        else
        {
            // isRotating turns at rate 50 instead of 4, so at 60 fps the Slerp factor is about
            // 0.83 rather than about 0.07.
            transform.rotation = Quaternion.Slerp(transform.rotation, teleportOfCurve, Time.deltaTime * 50f);
        }
       
        transform.position = Vector3.MoveTowards(transform.position, path[index].position, speed * Time.deltaTime);
    }

    void Update()
    {

        Quaternion Look = Quaternion.LookRotation(path[index].position - transform.position);

        if (!hasCurves)
        {
            // At 60 fps, 100.5 * deltaTime is about 1.7, so the minimum gives 1. The rotation
            // therefore jumps fully onto the waypoint whenever the frame rate is under about 100
            // fps.
            float t = Mathf.Min(100.5f * Time.deltaTime, 1);
            transform.rotation = Quaternion.Lerp(transform.rotation, Look, t);
            transform.position = transform.position + transform.forward * speed * Time.deltaTime;
            Look = Quaternion.LookRotation(path[1].position - transform.position);
        }
        else
        {
            Moving();
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (STOP) return;

        if (path.Length > 0)
        {
            if (hasCurves)
            {
                if (other.CompareTag("TRAFFICP"))
                {
                    index++;
                }

                // This check comes after the TRAFFICP step, so path needs at least eight entries.
                // Reaching path[7] puts the object back on path[0] with index 1.
                if (path[7] == other.transform)
                {
                    index = 1;
                    transform.rotation = path[0].rotation;
                    transform.position = path[0].position;
                    index = 1;
                }
            }
            else
            {
                if (path[1] == other.transform)
                {
                    transform.rotation = path[0].rotation;
                    transform.position = path[0].position;
                }
            }
        }
    }
}
