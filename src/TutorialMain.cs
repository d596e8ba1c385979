/*
 * Steps through the menu tutorial boxes, using the premium set when MenuMain.mPREMIUM is set. Each
 * DoStuff advances mIndex and shows only that box. From the default 1, four calls reach 5 and load
 * the circuit for non-premium players, and five calls reach 6 for premium.
 */
using UnityEngine;

public class TutorialMain : MonoBehaviour {

    public GameObject[] mTutBoxes;
    public GameObject[] mTutPremium;
    public MenuMain mMainMenu;
    public int mIndex = 1;

    public void DoStuff()
    {
        mIndex++;
        if (!MenuMain.mPREMIUM)
        {
            if (mIndex >= 5)
            {
                mMainMenu.LoadCircuit();
            }
        }
        else
        {
            if (mIndex >= 6)
            {
                mMainMenu.LoadCircuit();
            }
        }

        if (!MenuMain.mPREMIUM)
        {
            for (int i = 0; i < mTutBoxes.Length; i++)
            {
                mTutBoxes[i].SetActive(false);
            }

            // This line still runs after LoadCircuit, so the box array must reach the final index
            // too.
            mTutBoxes[mIndex].SetActive(true);
        }
        else
        {
            for (int i = 0; i < mTutPremium.Length; i++)
            {
                mTutPremium[i].SetActive(false);
            }

            mTutPremium[mIndex].SetActive(true);
        }
      
    }

    public void LoadTraining()
    {
        Application.LoadLevel("Training_Level1");
    }
}
