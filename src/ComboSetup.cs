using UnityEngine;

public class ComboSetup : MonoBehaviour 
{
	public bool mStoppedTraffic;
	public bool hitCombo;
	private 	CarMain 	mCarMain;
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
		// addedCombo lets each object score at most once.
		if(!addedCombo && other.CompareTag("OtherTraffic"))
		{
			// Every OtherTraffic collider needs a ComboSetup; mComboTwo picks which counter
			// scores.
			if(other.collider.GetComponent<ComboSetup>().hitCombo == true && other.GetComponent<ComboSetup>().mComboTwo == false)
			{
				CarMain.mComboScore +=1;
				// Marking this car lets its own later touches score for others.
				hitCombo = true;
				addedCombo = true;
			}
			
			else if(other.collider.GetComponent<ComboSetup>().hitCombo == true && other.GetComponent<ComboSetup>().mComboTwo == true)
			{
				CarMain.mComboScore2 +=1;
				hitCombo = true;
				addedCombo = true;
			}
		}
	}
} 
