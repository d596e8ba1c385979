using UnityEngine;
using System.Collections;

/// <summary>
/// One per vehicle: shows the vehicle's nitro flame for the boost, then hides it.
/// </summary>
public class NitroScript : MonoBehaviour
{
	public GameObject mFlame;
	/// <summary>
	/// Matches the 2 s boost of CarMain.UsingNitro, in scaled time as well.
	/// </summary>
	public float mNitroTime = 2f;

	public void PlayNitro()
	{
		StartCoroutine(ShowFlame());
	}

	IEnumerator ShowFlame()
	{
		mFlame.SetActive(true);
		yield return new WaitForSeconds(mNitroTime);
		mFlame.SetActive(false);
	}
}
