using UnityEngine;

public class DoUIAnimations : MonoBehaviour {
    public GameObject mObject;
    [SerializeField] EMOpenCloseMotion myMotion;

    // Use this for initialization
    void Start()
    {
        // Start replaces the inspector value with mObject's component.
        myMotion = mObject.GetComponent<EMOpenCloseMotion>();
    }

    public void DoMainMenuMotions() {
        // When mObject has no motion component, the call does nothing.
        if (myMotion != null)
        {
            print("Doing motion");
            myMotion.Open();
        }
    }
}
