/*
 * Builds the race results screen from values left in PlayerPrefs: the combo score, the course
 * name, a damage figure read from the FinalScore key, and a tanker bonus. The final score shown is
 * the sum of those three numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleRaceComplete : MonoBehaviour {
    public Text mNameText;
    public Text mComboScoreText;
    public Text mTankerScore;
    public Text mFinalScore;
    public Text mDamageScore;
    private int mComboInt;
    private int TankerScore;
    private int mDamage;
    
	void Start () {
        Time.timeScale = 1.0f;
        mComboInt = PlayerPrefs.GetInt("ComboScore");
        mDamage = PlayerPrefs.GetInt("FinalScore");
        mComboScoreText.text = mComboInt.ToString();
        mNameText.text = PlayerPrefs.GetString("CourseName");
        mDamageScore.text = mDamage.ToString();
        // HitTanker 0 earns 2000, while 1 or any other value leaves the bonus at 0. So combo 1500
        // and damage 800 give 4300 without a hit.
        if (PlayerPrefs.GetInt("HitTanker") == 0)
        {
            TankerScore = 2000;
        }
        else if(PlayerPrefs.GetInt("HitTanker") == 1)
        {
            TankerScore = 0;
        }
        mTankerScore.text = TankerScore.ToString();
        mFinalScore.text = ((TankerScore + mComboInt + mDamage)).ToString();
	}

    public void LoadMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }

    public void LoadIAPMenu()
    {
        Application.LoadLevel("IAPMenu");
    }
}
