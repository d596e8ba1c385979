/*
 * Loads crash mode from the menu through the Play harness, then checks the countdown, driving,
 * wheels, gears, nitro, pause menu and track settings against what the scene shows. Race is the
 * shared entry point, and the static Main and Car properties look objects up again on each call,
 * so they only work once the scene has loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
	static CarMain Main { get { return Play.Find<CarMain>("MAIN"); } }
	static CarControl Car { get { return Play.Find<CarControl>("Vehicle0"); } }

	/// <summary>Crash mode with the first car, from the menu, stopped at the given time after the load.</summary>
	public static Play Race(float seconds, int coins = -1)
	{
		return new Play(coins).Start().Do("click Menu LoadCrash", "click Menu LoadScene", "wait 0.02", "wait " + seconds);
	}

	[Fact]
	public void AfterTheCountdownTheThrottleDrivesAndTheAxisSteers()
	{
		// At 1.1 seconds the countdown still reads 2.., and throttle pressed now must not move the
		// car: it is still at the origin half a second later.
		Play play = Race(1.1f);
		Assert.Equal("2..", Play.Text("StartText"));
		play.Do("press A", "wait 0.5");
		Assert.Equal(Vector3.zero, Car.transform.position);
		// By 3.2 seconds the countdown is over, so one second of throttle with full right steering
		// gives Drive, a speed label above 10 and a yaw past 10 degrees.
		play.Do("wait 1.6", "press A", "axis Horizontal 1", "wait 1");
		Assert.Equal((int)EGear.Drive, Car.gearInput);
		Assert.True(int.Parse(Play.Text("speedLabel")) > 10);
		Assert.True(Car.transform.eulerAngles.y > 10f);
		// The front wheel's axle, whatever its spin, turns with the steering: sin 30° at full lock.
		Transform wheel = Play.Find<Transform>("WheelFL");
		Assert.Equal(-0.5f, (wheel.localRotation * Vector3.right).z, 2);
		play.Do("axis Horizontal -0.5", "wait 0.1");
		// Half lock the other way turns the axle about 15 degrees to the other side, sin 15° ≈
		// 0.259, so the sign flips.
		Assert.Equal(0.259f, (wheel.localRotation * Vector3.right).z, 2);
		// The front right wheel spins by itself, even with the left one gone.
		Play.Find<WheelAlignment>("Vehicle0").m_Fell[0] = true;
		Transform right = Play.Find<Transform>("WheelFR");
		Vector3 tread = right.localRotation * Vector3.up;
		play.Do("wait 0.02");
		Assert.NotEqual(tread, right.localRotation * Vector3.up);
		Assert.True(Play.Find<WheelAlignmentTraffic>("Traffic0").rlWheelCollider.rpm > 100f);
		Assert.True(Play.Find<Transform>("WheelRL").localEulerAngles.x != 0f);
		Assert.NotEqual(new Vector3(0f, 3.5f, -10f), Play.Find<Transform>("Main Camera").position);
		Assert.NotEqual(Play.Find<Transform>("Path0Start").position, Play.Find<Transform>("Traffic0").position);
		play.Do("pinch 150 200");
		Assert.Equal(35f, Play.Find<Camera>("ReplayCamera2").fieldOfView);
	}

	[Fact]
	public void GearsFollowTheSendInputRules()
	{
		Play play = Race(3.1f);
		Rigidbody body = Car.GetComponent<Rigidbody>();
		play.Do("wait 0.1");
		Assert.Equal((int)EGear.Neutral, Car.gearInput);
		play.Do("press A", "wait 1");
		Assert.Equal((int)EGear.Drive, Car.gearInput);
		// Pulling the vertical axis back while the car still rolls forward brakes: the gear stays
		// Drive and brakeInput is 1.
		play.Do("release A", "axis Vertical -1", "wait 0.1");
		Assert.Equal((int)EGear.Drive, Car.gearInput);
		Assert.Equal(1f, Car.brakeInput);
		// Three seconds of braking bring the car to rest, and pressing the axis again then selects
		// Reverse, with full motor, no brake and a backward velocity.
		play.Do("wait 3", "axis Vertical 0", "wait 0.1", "axis Vertical -1", "wait 0.1");
		Assert.Equal((int)EGear.Reverse, Car.gearInput);
		Assert.Equal(1f, Car.motorInput);
		Assert.Equal(0f, Car.brakeInput);
		Assert.True(Vector3.Dot(body.velocity, Car.transform.forward) < 0f);
	}

	[Fact]
	public void NitroBoostsForTwoSecondsAndTheAdGivesThreeOnce()
	{
		Play play = Race(3.1f);
		Image button = Play.Find<Image>("NitroButton");
		Assert.StartsWith("NitroOn", button.sprite.name);
		play.Do("press A", "click MAIN UseNitro", "wait 0.1");
		Assert.StartsWith("Nitro", button.sprite.name);
		Assert.DoesNotContain("On", button.sprite.name);
		Assert.True(Play.Active("NitroFlame"));
		Assert.True(Play.Find<AudioSource>("MAIN").isPlaying);
		Assert.Equal(2, Main.nitroAmt);
		Assert.Equal(33f, Car.motorMax);
		// A second click during the boost spends nothing, and 0.1 + 1.5 + 0.5 = 2.1 seconds after
		// the first click the boost is over.
		play.Do("click MAIN UseNitro", "wait 1.5");
		Assert.Equal(80f, Play.Find<Camera>("Main Camera").fieldOfView);
		Assert.Equal(2, Main.nitroAmt);
		play.Do("wait 0.5");
		Assert.False(Play.Active("NitroFlame"));
		Assert.Equal(8f, Car.motorMax);
		Assert.StartsWith("NitroOn", button.sprite.name);
		play.Do("wait 1.6");
		Assert.Equal(65f, Play.Find<Camera>("Main Camera").fieldOfView);

		// With no nitro left the click is ignored, and the two LoadNitroAd clicks still add three
		// only once, saved under Nitro.
		Main.nitroAmt = 0;
		play.Do("click MAIN UseNitro");
		Assert.False(CarMain.nitroPressed);
		play.Do("click MAIN DoNitroAd");
		Assert.True(Play.Active("NitroIntro"));
		play.Do("click MAIN LoadNitroAd", "click MAIN LoadNitroAd", "click MAIN DoNitroAd");
		Assert.Equal(3, Main.nitroAmt);
		Assert.Equal(3, PlayerPrefs.GetInt("Nitro"));
		Assert.False(Play.Active("NitroIntro"));
	}

	[Fact]
	public void ThePauseMenuOpensClosesAndLeavesForTheMenu()
	{
		Play play = Race(1);
		play.Do("click PauseMenu Paused");
		Assert.True(Play.Active("PausePanel"));
		play.Do("click PauseMenu UnPause", "click PauseMenu UnPause");
		Assert.False(Play.Active("PausePanel"));
		play.Do("click PauseMenu LoadMainMenu", "wait 0.02");
		Assert.Equal("MainMenu", EngineHost.SceneName);
	}

	[Fact]
	public void CrashModeRacesTrackSixteenWithItsSettings()
	{
		Race(0.1f);
		Assert.Equal(16, PlayerPrefs.GetInt("SelectedTrack"));
		Assert.True(Play.Active("CrashStuff"));
		Assert.Equal(2, PlayerPrefs.GetInt("Circuit"));
		Assert.Equal(0, CarMain.mGo);
	}
}
