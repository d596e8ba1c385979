using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on MAIN beside CarMain. Records the player's throttle and steering every frame of the run,
/// from Start until CarMain ends recording after the points; the replay button then plays them
/// back through CarMain.SendInput.
/// </summary>
public class ReplayManager2 : MonoBehaviour
{
	public static bool mRecording;
	public static bool mInPlayBack;
	public static int mCurrentFrame;
	/// <summary>
	/// Follows CarMain.STARTED, which is set when the crash timer starts.
	/// </summary>
	public bool mStartedCrash;

	CarMain mCarMain;
	List<float> mThrottle = new List<float>();
	List<float> mSteer = new List<float>();

	void Start()
	{
		mCarMain = GetComponent<CarMain>();
		mRecording = true;
		mInPlayBack = false;
		mCurrentFrame = 0;
	}

	/// <summary>
	/// The replay button: once recording has ended, puts the cars back at their start poses and
	/// drives the player's car again from the recorded values.
	/// </summary>
	public void PlayReplay()
	{
		if (mRecording || mInPlayBack || mThrottle.Count == 0)
			return;
		mInPlayBack = true;
		mCurrentFrame = 0;
		CarMain.STOPCONTROLLS = false;
		foreach (ResetPlayerPosition player in FindObjectsOfType<ResetPlayerPosition>())
			player.ResetEverything();
		foreach (ResetTrafficPosition traffic in FindObjectsOfType<ResetTrafficPosition>())
			traffic.ResetEverything();
		Rigidbody body = mCarMain.curCarControl.GetComponent<Rigidbody>();
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
		HandBack();
	}

	void Update()
	{
		mStartedCrash = mCarMain.STARTED;
		if (mRecording)
		{
			mThrottle.Add(mCarMain.throttleReplay);
			mSteer.Add(mCarMain.steerReplay);
		}
		else if (mInPlayBack)
		{
			// CarMain has driven this frame with the values handed back; the last frame stops it.
			mCurrentFrame++;
			if (mCurrentFrame < mThrottle.Count)
			{
				HandBack();
			}
			else
			{
				mInPlayBack = false;
				mCarMain.StopAllCars();
			}
		}
	}

	/// <summary>
	/// SendInput reads the steering from mSteerValue before it copies steerReplay there, so both
	/// are set for the next frame.
	/// </summary>
	void HandBack()
	{
		mCarMain.throttleReplay = mThrottle[mCurrentFrame];
		mCarMain.steerReplay = mSteer[mCurrentFrame];
		CarMain.mSteerValue = mSteer[mCurrentFrame];
	}
}
