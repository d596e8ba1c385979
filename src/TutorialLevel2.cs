/*
 * Second tutorial stage. Time stays frozen while the player steps through texts, and the fifth
 * advance starts the race. During the race, prompts pause again for a nitro message or briefly
 * show a combo panel before paying coins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialLevel2 : MonoBehaviour {

    public string[] mText;
    public Text mTextDraw;
    int mTextInt;
    public GameObject[] mTutView;
    public bool inRace;
    public Text mGo;
    public GameObject mNitro;
    public GameObject mNitroTell;
    public GameObject mComboTell;
    public Text mTextEnd;
    public CarMain mCMain;
    void Start()
    {
        Time.timeScale = 0.0f;
        inRace = false;
        mGo.enabled = false;
        mTextEnd.enabled = false;
    }

    public void StartRace()
    {
		for(int i = 0; i < mTutView.Length; i++)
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

        if (mTextInt >= 5)
        {
            StartRace();
        }
    }

    void Update()
    {
        mTextDraw.text = mText[mTextInt];

        // Only step 1 shows the nitro hint. Update also redraws mText[mTextInt] every frame, which
        // needs entries up to 5.
        if (mTextInt == 1)
        {
            mNitro.SetActive(true);
        }
        else
        {
            mNitro.SetActive(false);
        }
    }

    public void ShowNitro()
    {
        // Grants one nitro unit and freezes time until HideNitro restores timeScale 1 and inRace.
        mCMain.nitroAmt++;
        Time.timeScale = 0.0f;
        inRace = false;
        mNitroTell.SetActive(true);
    }

    public void HideNitro()
    {
        Time.timeScale = 1.0f;
        inRace = true;
        mNitroTell.SetActive(false);
    }

    public void DoComboStuff()
    {
        StartCoroutine(HideComboStuffWait());
    }

    public void ShowComboStuff()
    {
        mComboTell.SetActive(true);
    }

    /// <summary>
    /// Marks the tutorial done and adds 500 coins to the save file. Each call pays again, so 1200
    /// coins become 1700.
    /// </summary>
    public void HideComboStuff()
    {
        mComboTell.SetActive(false);
        PlayerPrefs.SetInt("Tutorial", 1);
        int MMoney = MenuMain.saveFile.GetInt("Coins", 0);
        MenuMain.saveFile.SetInt("Coins", (MMoney + 500));
        PlayerPrefs.Save();

    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the panel stays up 0.25 s only while timeScale is
    /// above zero. At 0 the payout waits until time resumes.
    /// </summary>
    IEnumerator HideComboStuffWait()
    {
        ShowComboStuff();
        yield return new WaitForSeconds(0.25f);
        HideComboStuff();
    }
}
