/*
 * Swaps from the main camera to a crash camera when collisions report points, and back again for
 * the ending. Each addCameraPoint sets startCameraNow, after which Update hides the main UI every
 * frame and counts allowSwitchTimer down. A point switches cameras only when that timer is spent,
 * then rearms it to 3.5 s. endCamerAction stops all further switches.
 */
using UnityEngine;
using UnityEngine.UI;

public class damageCamera : MonoBehaviour {

    public CameraPathAnimator cameraPath_;
    public CameraPathAnimator cameraPath_Crash;
    cameraHolderObject[] crashSet;
    int indexCounter; 
    public GameObject damage;
    public GameObject damage2;
    public GameObject damage3;
	public GameObject main;
    private GameObject ActiveCamera;
    Vector3 currentLookAt;
    float allowSwitchTimer = 0.0f;
    GameObject followObject;
    bool mainCameraOn;
    bool camerasActive;
    int lastView;
    bool stopallnow;
    bool startCameraNow;
    public CarMain mainScript;
    public GameObject[] mainUI;
    public Transform mCarTransform;
    public ComboInfo mComboInfo;

    void Start()
    {
        damage.SetActive(false);
        damage2.SetActive(false);
        damage3.SetActive(false);
		main.SetActive(true);
        mComboInfo = GameObject.Find("ComboTextMesh").GetComponent<ComboInfo>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startCameraNow)
        {

            foreach (GameObject myGO in mainUI)
            {
                myGO.SetActive(false);
            }
            allowSwitchTimer -= Time.deltaTime;
        }

        // This runs whether or not a crash has started, keeping this object aimed at the car.
        if (mCarTransform != null)
        {
            transform.LookAt(mCarTransform);
        }
    }

    public void addCameraPoint(Vector3 cameraPosition, GameObject lookAtPosition)
    {
        if (stopallnow)
        {
            return;
        }

        startCameraNow = true;
        // The timer starts at 0, so the first point switches at once. Later points within 3.5 s
        // only keep startCameraNow set.
        if (allowSwitchTimer <= 0.0f)
        {
            Time.timeScale = 1.0f;
            camerasActive = true;
            mainCameraOn = false;
            main.GetComponent<Camera>().enabled = false;
            damage.GetComponent<Camera>().enabled = false;
            damage2.SetActive(true);
            damage3.SetActive(true);
            damage3.GetComponent<Camera>().enabled = false;
            damage2.GetComponent<Camera>().enabled = false;

            float value = Vector3.Distance(damage.transform.position, cameraPosition);
            float value1 = Vector3.Distance(damage3.transform.position, cameraPosition);
            float value2 = Vector3.Distance(damage2.transform.position, cameraPosition);

            // Both branches leave only the damage camera active and enabled. They differ only in
            // which object ActiveCamera records.
            if (lastView == 1)
            {
                damage2.SetActive(false);
                damage3.SetActive(false);
                damage.SetActive(true);
                damage.GetComponent<Camera>().enabled = true;
                ActiveCamera = damage2;
            }
            else
            {
                lastView = 1;
                damage2.SetActive(false);
                damage3.SetActive(false);
                damage.SetActive(true);
                damage.GetComponent<Camera>().enabled = true;
                ActiveCamera = damage;
            }
            allowSwitchTimer = 3.5f;
            followObject = lookAtPosition;
        }
    }

    public void endCamerAction()
    {
        main.SetActive(true);
        // Brings the main camera back with its follow script off, then stops the crash path and
        // plays cameraPath_. stopallnow makes later addCameraPoint calls return at once.
        main.transform.GetComponent<SmoothFollowC>().enabled = false;
        main.GetComponent<Camera>().enabled = true;
        damage.SetActive(false);
        damage2.SetActive(false);
        damage3.SetActive(false);
        stopallnow = true;
        cameraPath_Crash.Stop();
        cameraPath_.Play();
    }
}

/// <summary>
/// Pairs a camera position with a look-at position.
/// </summary>
public class cameraHolderObject
{
    public Vector3 cameraPosition;
    public Vector3 lookAtPosition;
};
