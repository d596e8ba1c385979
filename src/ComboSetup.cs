/*
 * Spreads a combo chain through traffic trigger contacts. A stopped-traffic object hit by the
 * player sets a static combo flag, and records its position and the tanker hit on the CarMain
 * found on "MAIN". Other traffic touching an object already in the combo adds to one of two static
 * scores, then joins the chain itself.
 */
using UnityEngine;

public class ComboSetup : MonoBehaviour 
{
	public bool mStoppedTraffic;
	public bool hitCombo;
	private 	CarMain 	mCarMain;
	/// <summary>
	/// Lets each traffic object add to a combo score at most once.
	/// </summary>
	private bool addedCombo = false;
	public bool mComboTwo;
	
	void Start()
	{
		if(mStoppedTraffic == true)
		{
			mCarMain = GameObject.Find("MAIN").GetComponent<CarMain>();
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		// The player entering the stopped traffic starts the combo chain and counts as the tanker
		// hit; mComboTwo picks the second counter's fields.
		if(mStoppedTraffic == true && other.CompareTag("PlayerBody"))
		{
			hitCombo = true;
			if(mComboTwo == false)
			{
				CarMain.comboInit = true;
				mCarMain.mComboPos = transform.position;
				mCarMain.hitTanker = true;
			}
			else
			{
				CarMain.comboInit2 = true;
				mCarMain.mComboPos2 = transform.position;
				mCarMain.hitTanker2 = true;
			}
		}

		// The touching object's mComboTwo decides which score counts this contact.
		if(!addedCombo && other.CompareTag("OtherTraffic"))
		{
			if(other.GetComponent<ComboSetup>().hitCombo == true && other.GetComponent<ComboSetup>().mComboTwo == false)
			{
				CarMain.mComboScore +=1;
				hitCombo = true;
				addedCombo = true;
			}
			
			else if(other.GetComponent<ComboSetup>().hitCombo == true && other.GetComponent<ComboSetup>().mComboTwo == true)
			{
				CarMain.mComboScore2 +=1;
				hitCombo = true;
				addedCombo = true;
			}
		}
	}
} 
