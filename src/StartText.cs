/*
 * Runs the start countdown on this Text: 3, 2, 1 a second apart, then lets CarMain drive and sets
 * its throttle. It shows GO for two seconds and deactivates itself, and it needs an object named
 * MAIN.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StartText : MonoBehaviour {

    Text mText;
    CarMain mMain;
    void Start()
    {
        mMain = GameObject.Find("MAIN").GetComponent<CarMain>();
        mText = GetComponent<Text>();
        StartCoroutine(Go());
    }

    IEnumerator Go()
    {
        mText.text = "3..";
        yield return new WaitForSeconds(1.0f);
        mText.text = "2..";
        yield return new WaitForSeconds(1.0f);
        mText.text = "1..";
        yield return new WaitForSeconds(1.0f);
        CarMain.canDrive = true;
        mMain.SetThrottle();
        mText.text = "GO!";
        yield return new WaitForSeconds(2.0f);
        this.gameObject.SetActive(false);
    }
}
