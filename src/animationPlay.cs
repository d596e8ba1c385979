using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animationPlay : MonoBehaviour {

    public Sprite[] mSprites;
    Image mImage;
    [SerializeField]
    int index;
    public bool mPlay;
    public bool mForever;
    public float animTime = 0.075f; 

	// Use this for initialization
	void Start () {

        mImage = GetComponent<Image>();

        if (mPlay)
        {
            // OnEnable has already started the loop; it restarts here as the only one.
            StopCoroutine("StartAnim");
            StartCoroutine("StartAnim");
        }     
	}

    void OnEnable()
    {
        mImage = GetComponent<Image>();

        if (mPlay)
        {
            StartCoroutine("StartAnim");
        }   
    }

    /// <summary>
    /// Each frame runs as its own coroutine: show, wait animTime, start the next. Eight sprites at
    /// 0.075 s take 0.6 s per pass.
    /// </summary>
    IEnumerator StartAnim()
    {
        // mSprites must not be empty.
        mImage.sprite = mSprites[index];

        yield return new WaitForSeconds(animTime);

        index++;

        // One-shot mode ends after the last sprite, ready to play again from the first when
        // enabled. Forever mode wraps index to 0 and loops.
        if (!mForever)
        {
            if (index == mSprites.Length)
            {
                index = 0;
                StopCoroutine("StartAnim");
            }
            else
            {
                StartCoroutine("StartAnim");
            }
        }
        else
        {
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
}
