/*
 * Remembers this object's parent and local pose at Start so it can be put back after being
 * detached. Reset removes any Rigidbody, reattaches the object if it has no parent and restores
 * the pose. Update repeats this while replay playback is below frame 5.
 */
using UnityEngine;

public class TrackParent : MonoBehaviour {

    private UnityEngine.Transform myParent;
    private Vector3 myPos;
    private Quaternion myRot;
    public ReplayManager2 myReplayManager;
	void Start ()
    {
        myParent = transform.parent;
        myPos = transform.localPosition;
        myRot = transform.localRotation;
	}

    public void Reset()
    {
        if (this.GetComponent<Rigidbody>() != null)
        {
            Destroy(this.GetComponent<Rigidbody>());
        }
		
		if(transform.parent == null)
            transform.parent = myParent.transform;

        this.transform.localPosition = myPos;
        this.transform.localRotation = myRot;
        
    }

	// Update is called once per frame
	void Update ()
    {
        if (ReplayManager2.mInPlayBack && ReplayManager2.mCurrentFrame < 5)
        {
            Reset();
        }
	}
}
