/*
 * Loops a sprite animation on this Image from Start. It draws from mOSprites while mPlay is set
 * and from mSprites otherwise, so toggling mPlay swaps the set without resetting the frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animationPlayNitro : MonoBehaviour {

    public Sprite[] mSprites;
    public Sprite[] mOSprites; 
    Image mImage;
    [SerializeField]
    int index;
    public bool mPlay;
    public float animTime = 0.075f; 

	// Use this for initialization
	void Start () {

        mImage = GetComponent<Image>();
        StartCoroutine("StartAnim");
	}

    IEnumerator StartAnim()
    {
        if (!mPlay)
        {
            mImage.sprite = mSprites[index];
        }
        else
        {
            mImage.sprite = mOSprites[index];
        }
        yield return new WaitForSeconds(animTime);

        index++;

        // Wrapping uses mSprites.Length for both sets, so mOSprites needs at least that many
        // sprites.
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
