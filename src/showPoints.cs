/*
 * Scores damage on one object. Collisions add their relative speed to TotalDamage and cue the
 * crash camera. showPointsNow spawns a floating score text, adds the points to CarMain.TOTALSCORE
 * and refreshes the Score label. Update then keeps the text facing the same way as the Main
 * Camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class showPoints : MonoBehaviour
{

    public GameObject textObject;
    public GameObject parent;
    GameObject mainTextObject;
    GameObject camera;
    GameObject m_TotalScore;
    public int score;
    public float TotalDamage;
    bool showNow;
    private AudioSource myAudio;
    public AudioClip pointsClip;

    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        m_TotalScore = GameObject.Find("Score");
    }

    void Update()
    {
        if (showNow)
        {
            mainTextObject.transform.LookAt(mainTextObject.transform.position + camera.transform.rotation * Vector3.forward, camera.transform.rotation * Vector3.up);
        }
    }

    /// <summary>
    /// Each contact adds its relative speed to the damage and hands the crash camera a point here.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        TotalDamage += collision.relativeVelocity.magnitude;
        GameObject.Find("MAIN").GetComponent<CarMain>().damageCamera.GetComponent<damageCamera>().addCameraPoint(transform.position, gameObject);
    }

    public void showPointsNow()
    {
        showNow = true;
        mainTextObject = Instantiate(textObject, parent.transform.position, new Quaternion(0, 0, 0, 0)) as GameObject;
        mainTextObject.transform.parent = parent.transform;
        mainTextObject.transform.rotation = new Quaternion(0, 0, 0, 0);
        // Random.Range with int arguments excludes the maximum, so the text rises 3, 4 or 5 units.
        mainTextObject.transform.position = new Vector3(mainTextObject.transform.position.x, mainTextObject.transform.position.y + Random.Range(3, 6), mainTextObject.transform.position.z);
        camera = GameObject.Find("Main Camera");
        // The damage is scaled by 5 and then truncated, so a TotalDamage of 12.7 gives 63.5 and
        // scores 63. Below 0.2 it scores 0, plays no sound and leaves the total alone.
        int realDamage = (int)(TotalDamage * 5.0f);
        if (realDamage > 0)
        {
            myAudio.PlayOneShot(pointsClip);
            GameObject.Find("MAIN").GetComponent<CarMain>().TOTALSCORE += realDamage;
            m_TotalScore.GetComponent<Text>().text = GameObject.Find("MAIN").GetComponent<CarMain>().TOTALSCORE.ToString();
        }
        mainTextObject.transform.GetComponent<TextMesh>().text = "" + realDamage;
    }
}
