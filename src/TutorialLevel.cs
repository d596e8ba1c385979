/*
 * Runs a paused tutorial text sequence. Start freezes time and each Increase advances the step.
 * The fourth advance calls StartRace, which hides the tutorial views, shows GO and restores normal
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialLevel : MonoBehaviour {

    public string[] mText;
    public Text mTextDraw;
    int mTextInt;
    public GameObject[] mTutView;
    public bool inRace;
    public Text mGo;
    public GameObject mGas;
    public GameObject mSteer;
    public Text mTextEnd;

    void Start()
    {
        Time.timeScale = 0.0f;
        inRace = false;
        mGo.enabled = false;
        mTextEnd.enabled = false;
    }

    public void StartRace()
    {
        for (int i = 0; i < mTutView.Length; i++)
        {
            mTutView[i].SetActive(false);
        }
        mGo.enabled = true;
        inRace = true;
        Time.timeScale = 1.0f;
    }

    public void Increase()
    {
        mTextInt++;

        if (mTextInt >= 4)
        {
            StartRace();
        }
    }

    void Update()
    {
        // The text is redrawn every frame, so mText needs an entry for every step value reached,
        // including 4 after the race starts.
        mTextDraw.text = mText[mTextInt];

        if (mTextInt == 1)
        {
            mGas.SetActive(true);
            mSteer.SetActive(false);
        }
        else
        {
            mGas.SetActive(false);
        }

        // Step 1 shows only the gas hint, step 2 only the steering hint, and any other step
        // neither.
        if (mTextInt == 2)
        {
            mSteer.SetActive(true);
            mGas.SetActive(false);
        }
        else
        {
            mSteer.SetActive(false);
        }
    }

    public void LoadNextTraining()
    {
        Application.LoadLevel("Training_Level2");
    }
}
