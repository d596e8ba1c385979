/*
 * Loops mSprites on the assigned Image from OnEnable. Each pass shows the current sprite, waits
 * animTime, advances index and restarts itself by name, wrapping to 0 after the last sprite. index
 * survives disabling, so playback resumes from where it stopped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animationPlay2 : MonoBehaviour {

    public Sprite[] mSprites;
    public Image mImage;
    [SerializeField]
    int index;

    public float animTime = 0.075f;

	void OnEnable () {
        StartCoroutine("StartAnim");
	}

    IEnumerator StartAnim()
    {
        mImage.sprite = mSprites[index];

        yield return new WaitForSeconds(animTime);

        index++;

        if (index == mSprites.Length)
        {
            index = 0;
            StartCoroutine("StartAnim");
        }
        else
        {
            StartCoroutine("StartAnim");
        }
    }
}
