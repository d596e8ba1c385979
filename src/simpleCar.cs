/*
 * Drives a traffic car by copying the local rotation and position of the MoveManage transform from
 * its CarExternalInputRandom, while FixedUpdate pushes its Rigidbody forward. impact() ends the
 * push. Touching PlayerBody or OtherTraffic while m_isMoving sets m_Ended, which stops following,
 * acceleration and further trigger checks for good.
 */
using UnityEngine;
using UnityEngine.UI;

public class simpleCar : MonoBehaviour
{
    bool stopAcc;
    CarExternalInputRandom myExterInput;
    Transform myMoveManager;
    Vector3 m_cPos;
    public bool isDifferent;
    public bool isEnd;
    public bool m_Ended;
    bool addedForce;
    public bool m_isMoving;
    CarMain mCarMain;
    bool addedCombo;
    Transform myTransform;

    float mRigidBodyVelo;

    Rigidbody mRigid;

    void Start()
    {
        myExterInput = GetComponent<CarExternalInputRandom>();
        myMoveManager = myExterInput.MoveManage;
        mCarMain = GameObject.Find("MAIN").GetComponent<CarMain>();
        mRigid = GetComponent<Rigidbody>();
        myTransform = (Transform)GetComponent(typeof(Transform));
    }

    void Update()
    {
        if (m_Ended) return;

        if (myMoveManager != null)
        {
            myTransform.localRotation = myMoveManager.localRotation;
            m_cPos = transform.localPosition;

            // Without isDifferent the car keeps its own current y and takes only x and z from the
            // mover. With isDifferent, all three coordinates are copied.
            if (!isDifferent)
            {
                myTransform.localPosition = new Vector3(myMoveManager.localPosition.x, m_cPos.y, myMoveManager.localPosition.z);
            }
            else
            {
                myTransform.localPosition = myMoveManager.localPosition;
            }
        }
    }

    public void impact()
    {
        stopAcc = true;
    }

    void FixedUpdate()
    {

        if (m_Ended) return;

        mRigidBodyVelo = mRigid.velocity.magnitude;
        // Accelerates at 17 units/s² while speed is below 35, until impact. The cast truncates, so
        // 34.9 counts as 34.
        if ((int)mRigidBodyVelo < 35 && !stopAcc)
        {
            mRigid.AddForce(transform.forward * 17.0f, ForceMode.Acceleration);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (m_Ended) return;
        // While m_isMoving is false, the car cannot end by touching triggers.
        if (m_isMoving)
        {
            if (other.CompareTag("PlayerBody"))
            {
                m_Ended = true;
            }
          
            if (other.CompareTag("OtherTraffic"))
            {
                m_Ended = true;
            }
        }
    }
}
