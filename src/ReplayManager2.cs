using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on MAIN beside CarMain. Records the player's throttle and steering every frame of the run,
/// from Start until CarMain ends recording after the points.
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

	void Update()
	{
		mStartedCrash = mCarMain.STARTED;
		if (mRecording)
		{
			mThrottle.Add(mCarMain.throttleReplay);
			mSteer.Add(mCarMain.steerReplay);
		}
	}
}
