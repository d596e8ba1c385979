/*
 * On the first trigger contact with anything other than the barriers, Terra or NitroGo objects or
 * a TRAFFICP-tagged collider, plays the clip once and calls startTimerNow on MAIN's CarMain.
 * doitonce is never cleared.
 */
using UnityEngine;

public class slowMotion : MonoBehaviour {

    bool doitonce;
    public AudioClip mAudioClip;
    AudioSource mAudioS;

    void Start()
    {
        mAudioS = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "barriers")
            return;

        if (other.gameObject.CompareTag("TRAFFICP"))
            return;

        if (other.gameObject.name == "Terra")
            return;

        if (other.gameObject.name == "NitroGo")
            return;

        if (!doitonce)
        {
            mAudioS.PlayOneShot(mAudioClip);
            GameObject.Find("MAIN").GetComponent<CarMain>().startTimerNow();
            doitonce = true;

        }
    }
}
