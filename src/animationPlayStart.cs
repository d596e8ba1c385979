/*
 * Plays mSprites once on this Image from Start, one frame per animTime, and loads the MainMenu
 * scene after the last frame. With 10 sprites at 0.075 s that takes about 0.75 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animationPlayStart : MonoBehaviour {

    public Sprite[] mSprites;
    Image mImage;
    [SerializeField]
    int index;

    public float animTime = 0.075f;

    // Use this for initialization
    void Start()
    {

        mImage = GetComponent<Image>();

        DoAnim();
    }

    public void DoAnim()
    {
        StartCoroutine(StartAnim());
    }

    IEnumerator StartAnim()
    {
        mImage.sprite = mSprites[index];

        yield return new WaitForSeconds(animTime);

        index++;

        if (index == mSprites.Length)
        {
            Application.LoadLevel("MainMenu");
        }
        else
        {
            StartCoroutine(StartAnim());
        }
    }
}
