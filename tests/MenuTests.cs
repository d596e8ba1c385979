/*
 * Drives the main menu through the Play helper with clicks, triggers, keys and waits, then checks
 * which screens are active, what the labels show, and the lock arrays on MenuMain and
 * SelectIndexTrack. It also checks what lands in PlayerPrefs and the coin save. Several tests seed
 * the preference file before Start, so the menu builds its locks, stars and progress from those
 * keys. Others follow a race and a scene reload to check that the menu reopens on the screen left
 * open.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Finds the MenuMain on the object named Menu in the current scene, so it follows the menu
	/// across scene reloads.
	/// </summary>
	static MenuMain Menu { get { return Play.Find<MenuMain>("Menu"); } }

	static Play Menu0(int coins = -1, bool premium = false)
	{
		// Builds a Play with the given coins, -1 by default, and starts it, in the premium build
		// when asked.
		return new Play(coins).Start(premium);
	}

	[Fact]
	public void ScreensOpenAndTheMenuReopensTheScreenLeftAfterARace()
	{
		Play play = Menu0();
		play.Do("click Menu LoadTrack", "click Menu LoadCar", "click Menu BackButton");
		Assert.True(Play.Active("TrackScreen"));
		Assert.False(Play.Active("CarScreen"));
		// After the reload the menu reopens on the track screen left open, not on the main screen.
		play.Do("load MainMenu", "wait 0.1");
		Assert.True(Play.Active("TrackScreen"));
		play.Do("click Menu BackToMain", "click Menu LoadCrash", "click Menu BackButton");
		Assert.True(Play.Active("MainScreen"));
		play.Do("click Menu LoadIAPMenu", "wait 0.02");
		Assert.Equal("IAP2", EngineHost.SceneName);
	}

	[Fact]
	public void BrowsingTracksShowsTheTrackItsBestScoreAndItsLock()
	{
		Play play = Menu0();
		// The score is set before the track screen opens, so the menu reads 60000 when it shows
		// this track.
		PlayerPrefs.SetInt("SingleRally", 60000);
		play.Do("click Menu LoadTrack", "click Menu LoadMain", "click Menu LoadTrack", "click Menu TrackLeftArrow", "wait 0.02");
		Assert.Equal("Rally", Play.Text("trackText"));
		Assert.Equal("60000", Play.Text("mSingleBest"));
		Assert.Equal("Stars4", Play.Find<Image>("mStarSingleSprite").sprite.name);
		Assert.True(Play.Active("m_TrackLockImage"));
		play.Do("trigger TrackSelector TrackBox5", "wait 0.02");
		Assert.Equal("Airport", Play.Text("trackText"));
		Assert.Equal("trackPreview5", Play.Find<Image>("m_trackPreview").sprite.name);
	}

	[Fact]
	public void BuyingATrackTakesCoinsAndIsRefusedWhenShort()
	{
		// 3000 coins leave 500 after the buy, so the track costs 2500; the next buy is refused
		// with the notice.
		Play play = Menu0(3000);
		play.Do("click Menu LoadTrack", "click Menu BuyTrack");
		Assert.False(Menu.trackLock[0]);
		Assert.Equal(500, MenuMain.saveFile.GetInt("Coins", 0));
		play.Do("click Menu LoadMain");
		Assert.False(Menu.trackLock[0]);
		play.Do("load MainMenu", "wait 0.1", "click Menu LoadTrack");
		Assert.False(Menu.trackLock[0]);
		play.Do("click Menu TrackLeftArrow", "click Menu BuyTrack");
		Assert.True(Menu.trackLock[1]);
		Assert.True(Play.Active("NoUnlockNotice"));
	}

	[Fact]
	public void TheCarSelectorShowsTheCarItsNameAndItsPrice()
	{
		Play play = Menu0();
		play.Do("click Menu LoadCrash", "trigger CarSelector CarBox3", "wait 0.02");
		Assert.Equal("Muscle", Play.Text("carText"));
		Assert.True(Play.Active("Car3"));
		Assert.False(Play.Active("Car0"));
		Assert.True(Play.Active("LockedImage"));
		Assert.Equal("3000", Play.Text("CarPrice"));
	}

	[Fact]
	public void BuyingACarUnlocksItAfterItsAnimationAndIsRefusedWhenShort()
	{
		Play play = Menu0(6500);
		// The second press comes while the unlock animation is still running and does nothing.
		// Only the press after the extra 0.6 s unlocks the car. Coins drop from 6500 to 3500, so
		// the car costs 3000, matching the label shown for it.
		play.Do("click Menu LoadCrash", "trigger CarSelector CarBox3", "click Menu BuyCarValue", "wait 1", "click Menu BuyCarValue");
		Assert.Equal(3500, MenuMain.saveFile.GetInt("Coins", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Car3"));
		Assert.True(Menu.vehicleLock[3]);
		play.Do("wait 0.6", "click Menu BuyCarValue");
		Assert.False(Menu.vehicleLock[3]);
		Assert.Equal(3500, MenuMain.saveFile.GetInt("Coins", 0));
		play.Do("trigger CarSelector CarBox4", "click Menu BuyCarValue");
		Assert.True(Play.Active("NoUnlockNotice"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car4"));
	}

	[Fact]
	public void BuyingCircuitsSetsTheirCupKeysAndTheThirdOpensTheRatePanel()
	{
		Play play = Menu0(16000);
		play.Do("click Menu LoadCircuit", "trigger CircuitSelector CircuitBox2", "wait 0.02");
		Assert.Equal("Highway Cup", Play.Text("m_CircuitName"));
		// A second press during the unlock animation restarts it, within its sprites.
		int exceptions = EngineHost.ExceptionCount;
		play.Do("click CircuitSelector Buy0", "wait 0.1", "click CircuitSelector Buy0", "wait 1.6");
		Assert.Equal(exceptions, EngineHost.ExceptionCount);
		play.Do("click CircuitSelector Buy1", "click CircuitSelector Buy2");
		// Buying the third circuit sets Cup3 and opens the rate panel.
		Assert.Equal(1, PlayerPrefs.GetInt("Cup3"));
		Assert.True(Play.Active("RatePanel"));
		Assert.False(Menu.trackLock[6]);
		play.Do("click CircuitSelector Buy3");
		Assert.Equal(0, PlayerPrefs.GetInt("Cup4"));
		Assert.True(Play.Active("NoUnlockNotice"));
	}

	[Fact]
	public void StartingARaceWritesTheChoiceAndLockedChoicesAreRefused()
	{
		Play play = Menu0();
		PlayerPrefs.SetInt("Cup1", 1);
		// Car 1 is locked, so the first LoadScene stays in the menu; after choosing car 0 the
		// second one loads the race.
		play.Do("load MainMenu", "wait 0.1", "click Menu LoadTrack", "click Menu TrackLeftArrow", "click Menu LoadCarTrack",
			"trigger CarSelector CarBox1", "click Menu LoadScene", "trigger CarSelector CarBox0", "wait 0.02");
		Assert.Equal("MainMenu", EngineHost.SceneName);
		play.Do("click Menu LoadScene", "wait 0.02");
		Assert.Equal("LoadRace", EngineHost.SceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedTrack"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicle"));
		Assert.Equal(1, PlayerPrefs.GetInt("Circuit"));

		// C2_Course2 is refused and the menu stays, while C1_Course3 loads the race with track 2
		// and CircuitSelected 0.
		play.Do("load MainMenu", "wait 0.1", "click Menu LoadCircuit", "click Courses C2_Course2", "wait 0.02");
		Assert.Equal("MainMenu", EngineHost.SceneName);
		play.Do("click Courses C1_Course3", "wait 0.02");
		Assert.Equal("LoadRace", EngineHost.SceneName);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedTrack"));
		Assert.Equal(0, PlayerPrefs.GetInt("CircuitSelected"));
	}

	[Fact]
	public void TheTournamentNeedsALoginAndAnEmptyFieldIsRefused()
	{
		Play play = Menu0();
		play.Do("click Menu LoadCarTournament");
		Assert.True(Play.Active("LoginNotice"));
		// Only the username is set here, so the login is refused and the login panel stays open.
		play.Do("click Menu LoadLoginTournament", "set Accounts username ace", "click Accounts Login");
		Assert.True(Play.Active("LoginPanel"));
		Assert.False(ManagerAccounts.IsLoggedIn());
		play.Do("set Accounts username ace", "set Accounts password pw", "click Accounts Login", "click Menu LoadLoginTournament");
		Assert.True(Play.Active("tournamentUI"));
		play.Do("click Menu LoadCarTournament");
		Assert.True(Play.Active("mCarNextT"));
		play.Do("click Menu LoadTournament", "wait 0.02");
		Assert.Equal("LoadTournament", EngineHost.SceneName);
		Assert.Equal(0, PlayerPrefs.GetInt("FromTour"));
	}

	[Fact]
	public void TheTutorialWalkthroughStepsItsBoxesThenOpensTheCircuits()
	{
		Play play = Menu0();
		play.Do("click TutorialBox DoStuff");
		Assert.True(Play.Active("TutStep2"));
		Assert.False(Play.Active("TutStep1"));
		play.Do("click TutorialBox DoStuff", "click TutorialBox DoStuff", "click TutorialBox DoStuff");
		Assert.Equal(2, MenuMain.mScreenVal);
		Assert.True(Play.Active("m_Circuit"));
		Assert.False(Play.Active("TutorialBox"));
	}

	[Fact]
	public void ThePremiumBuildHidesCoinsAndUnlocksCarsByCups()
	{
		Play play = new Play(100);
		Directory.CreateDirectory(play.DataPath);
		// Seeds Cup3, which is enough in the premium build to unlock car 9 while car 4 stays
		// locked.
		File.WriteAllText(Path.Combine(play.DataPath, "PlayerPrefs.txt"), "int\tCup3\t1\n");
		play.Start(true);
		Assert.True(MenuMain.mPREMIUM);
		Assert.False(Play.Active("BuyCircuit0"));
		Assert.True(Play.Active("TutPremiumStep1"));
		Assert.False(Play.Active("TutStep1"));
		Assert.False(Play.Find<Text>("coinAmt").enabled);
		Assert.False(Play.Active("mCarUnlockBtn"));
		Assert.True(Play.Active("mPremMain"));
		Assert.False(Menu.vehicleLock[9]);
		Assert.True(Menu.vehicleLock[4]);
	}

	[Fact]
	public void PauseAndQuitLogTheAccountOutAndResetTheStartKeys()
	{
		Play play = Menu0();
		// Pausing logs the account out, yet the saved file still holds LoggedIn as 1, with
		// PlayCrash and Circuit reset to 1.
		play.Do("set Accounts username ace", "set Accounts password pw", "click Accounts Login", "click Menu LoadCrash", "pause");
		Assert.False(ManagerAccounts.IsLoggedIn());
		Assert.Equal(1, PlayerPrefs.GetInt("PlayCrash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Circuit"));
		Assert.Contains("int\tLoggedIn\t1", File.ReadAllText(Path.Combine(play.DataPath, "PlayerPrefs.txt")));
		play.Do("set Accounts username ace", "set Accounts password pw", "click Accounts Login", "click Menu LoadCrash", "click Menu LoadScene", "wait 3.5", "quit");
		string saved = File.ReadAllText(Path.Combine(play.DataPath, "PlayerPrefs.txt"));
		// After quitting, the saved file has no LogUser key but keeps PlayCrash.
		Assert.DoesNotContain("LogUser", saved);
		Assert.Contains("int\tPlayCrash\t1", saved);
	}

	[Fact]
	public void TheSmallPartsAnswerTheirKeysAndTriggers()
	{
		Play play = Menu0();
		Assert.False(Play.Find<BoxCollider>("CarTurntable").enabled);
		// Each key is pressed on its own frame, then 0.3 s passes before the checks.
		play.Do("trigger StopRotating StopRotateTrigger", "trigger StopRotatingEnabled EnableTrigger", "key Y", "key P", "wait 0.3");
		Assert.False(Menu.isRotating);
		Assert.True(Play.Find<BoxCollider>("CarTurntable").enabled);
		Assert.True(Play.Active("SpriteM"));
		Assert.NotNull(Play.Find<GUITexture>("Grandfather").texture);
		// Each loop steps once per 0.075 s, on the fourth frame: 10 sprite changes in 0.8 s.
		string[] loops = { "Flag", "Coin", "Arrow" };
		string[] last = new string[3];
		int[] changes = new int[3];
		// Counting starts after the first sample, so the 40 later frames of 0.02 s each give 0.8 s
		// of changes.
		for (int i = 0; i <= 40; i++)
		{
			play.Do("wait 0.02");
			for (int j = 0; j < 3; j++)
			{
				string name = Play.Find<Image>(loops[j]).sprite.name;
				if (i > 0 && name != last[j])
					changes[j]++;
				last[j] = name;
			}
		}
		Assert.Equal(new[] { 10, 10, 10 }, changes);
	}

	/// <summary>
	/// Turns a compact spec into the "type tab key tab value" lines that PlayerPrefs reads: "int
	/// Car5 1;int Cup2 1" becomes two lines, int, Car5, 1 and int, Cup2, 1, each split by tabs. It
	/// must not be given a key or value that contains a space or a semicolon.
	/// </summary>
	static Play WithPrefs(string prefs)
	{
		Play play = new Play();
		File.WriteAllText(Path.Combine(play.DataPath, "PlayerPrefs.txt"), prefs.Replace(' ', '\t').Replace(';', '\n'));
		return play.Start();
	}

	[Fact]
	public void CarKeysAndCupsSetTheLocks()
	{
		WithPrefs("int Car5 1;int Car6 0;int Cup2 1;int Cup5 1");
		Assert.False(Menu.vehicleLock[5]);
		Assert.True(Menu.vehicleLock[6]);
		// Car1 was never seeded, yet it reads 0, not the -1 default, so the key is present after
		// Start.
		Assert.Equal(0, PlayerPrefs.GetInt("Car1", -1));
		// With Cup2 and Cup5 seeded, tracks 3 to 5 are open and tracks 0 to 2 and 6 stay locked.
		Assert.Equal(new[] { true, true, true, false, false, false, true }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(Menu.trackLock, 7)));
		Assert.False(Menu.trackLock[16]);
		Assert.True(Play.Find<SelectIndexTrack>("CircuitSelector").m_CircuitLocked[0]);
		Assert.False(Play.Find<SelectIndexTrack>("CircuitSelector").m_CircuitLocked[1]);
	}

	[Fact]
	public void StarBandsFollowTheScoreAndLeaveTheirHolesAlone()
	{
		Play play = Menu0();
		play.Do("click Menu LoadTrack");
		string[] expected = { "Stars0", "Stars1", "Stars2", "Stars3", "Stars4", "Stars4" };
		// Bands seen here: 1000 gives Stars0, 10001 Stars1, 25001 Stars2, 49999 Stars3 and 50000
		// Stars4. Lowering the score to 5000 afterwards still shows Stars4.
		int[] scores = { 1000, 10001, 25001, 49999, 50000, 5000 };
		for (int i = 0; i < scores.Length; i++)
		{
			Menu.mScoresSingle[0] = scores[i];
			play.Do("wait 0.02");
			Assert.Equal(expected[i], Play.Find<Image>("mStarSingleSprite").sprite.name);
		}
	}

	[Fact]
	public void CompletionAddsSingleAndCircuitScores()
	{
		// Seeds one single-race best and three numbered keys; the progress slider then reads 10.
		WithPrefs("int SingleLA 92000;int 0 46000;int 18 46000;int 15 500000");
		Assert.Equal(10f, Play.Find<Slider>("mProgressSlider").value, 3);
	}
}
