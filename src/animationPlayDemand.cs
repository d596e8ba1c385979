using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animationPlayDemand : MonoBehaviour {

    public Sprite[] mSprites;
    Image mImage;
    [SerializeField]
    int index;
    public float animTime = 0.075f; 

	// Use this for initialization
	void Start () {

        mImage = GetComponent<Image>();
	}

    public void GetImage()
    {
        mImage = GetComponent<Image>();
    }

    /// <summary>
    /// Plays once from the first sprite on each call, stopping a playback still running.
    /// mImage must first be fetched by Start or GetImage.
    /// </summary>
    public void DoAnim()
    {
        StopAllCoroutines();
        index = 0; 
        StartCoroutine(StartAnim());
    }
    IEnumerator StartAnim()
    {
        mImage.sprite = mSprites[index];

        yield return new WaitForSeconds(animTime);

        index++;

        // Stops after the last frame and leaves that sprite showing.
        if (index == mSprites.Length)
        {
             print("Done");
        }
        else
        {
            StartCoroutine(StartAnim());
        }
    }
}
