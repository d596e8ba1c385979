/*
 * Plays a crash-mode race into a collision, then checks that the replay puts the car back at the
 * origin, reattaches the knocked-off bumper and follows the recorded path.
 */
using UnityEngine;
using Xunit;

public class ReplayTests
{
	[Fact]
	public void TheReplayResetsTheCarsReattachesPartsAndDrivesTheRecordedPath()
	{
		Play play = RaceTests.Race(3.2f).Do("press A", "axis Horizontal 0.5", "wait 2");
		Transform car = GameObject.Find("Vehicle0").transform;
		Vector3 recorded = car.position;
		play.Do("axis Horizontal 0", "trigger PlayerBody Traffic0", "collide Bumper Traffic0 20", "wait 13");
		Assert.Null(GameObject.Find("Bumper").transform.parent);
		Assert.False(ReplayManager2.mRecording);

		play.Do("click ReplayManager2 PlayReplay");
		Assert.Equal(Vector3.zero, car.position);
		play.Do("wait 0.1");
		Assert.Equal(car, GameObject.Find("Bumper").transform.parent);
		Assert.InRange(GameObject.Find("Mover0").transform.position.z, 38f, 39f);
		play.Do("wait 5.1");
		// The car was recorded 3.2 + 2 = 5.2 seconds after the load, and 0.1 + 5.1 = 5.2 seconds
		// into playback it is within one unit of that point.
		Assert.True(Vector3.Distance(recorded, car.position) < 1f);
		Assert.True(ReplayManager2.mInPlayBack);
		play.Do("wait 13");
		Assert.False(ReplayManager2.mInPlayBack);
		Assert.True(CarMain.STOPCONTROLLS);
	}
}
