using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animationPlay3 : MonoBehaviour
{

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

    void OnEnable()
    {
        mImage = GetComponent<Image>();

        DoAnim();
    }

    /// <summary>
    /// Started by reference, so StopCoroutine with a name cannot stop this loop; a running loop
    /// is stopped with all of them before a new one starts.
    /// </summary>
    void DoAnim()
    {
        StopAllCoroutines();
        StartCoroutine(StartAnim());
    }

    IEnumerator StartAnim()
    {
        mImage.sprite = mSprites[index];

        yield return new WaitForSeconds(animTime);

        index++;

        // Wraps to the first sprite after the last one. Six sprites at 0.075 s loop every 0.45 s.
        if (index == mSprites.Length)
        {
            index = 0;
            StartCoroutine(StartAnim());
        }
        else
        {
            StartCoroutine(StartAnim());
        }
    }
}
