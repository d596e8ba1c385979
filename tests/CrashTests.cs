/*
 * Plays races through the Play helper: it buys the first circuit through a PlayerPrefs file,
 * clicks through the menu, then crashes the player into traffic. It checks the slow motion,
 * combos, damage cameras and game-over scores, and what is saved to PlayerPrefs and
 * MenuMain.saveFile. It also runs a three-course circuit through to its summary scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrashTests
{
	static CarMain Main { get { return Play.Find<CarMain>("MAIN"); } }

	/// <summary>The menu with the first circuit bought, these menu clicks, then the race on the way.</summary>
	static Play Race(int coins, params string[] clicks)
	{
		Play play = new Play(coins);
		// The file is written before Start, so the first PlayerPrefs read already sees Cup1 set to
		// 1.
		File.WriteAllText(Path.Combine(play.DataPath, "PlayerPrefs.txt"), "int\tCup1\t1\n");
		play.Start();
		foreach (string click in clicks)
			play.Do("click Menu " + click);
		return play.Do("wait 0.02", "wait 3.2", "press A", "wait 1");
	}

	static Play SingleRace(int coins = 0)
	{
		return Race(coins, "LoadTrack", "LoadCarTrack", "LoadScene");
	}

	/// <summary>
	/// A crash is a trigger between the player and the first traffic car, then a collision at the
	/// given speed.
	/// </summary>
	static Play Crash(Play play, int speed)
	{
		return play.Do("trigger PlayerBody Traffic0", "collide Vehicle0 Traffic0 " + speed);
	}

	[Fact]
	public void ACrashScoresDamageCombosAndTheTankerOnTheGameOverPanel()
	{
		Play play = SingleRace().Do("trigger PlayerBody Traffic0");
		// The trigger alone drops the time scale to 0.15.
		Assert.Equal(0.15f, Time.timeScale, 3);
		play.Do("collide Vehicle0 Traffic0 20", "trigger PlayerBody StoppedTraffic", "trigger StoppedTraffic Traffic1", "trigger Traffic1 Traffic2", "collide Traffic1 Traffic2 12", "wait 0.5");
		Assert.Equal("2x Combo!", Play.Find<TextMesh>("ComboTextMesh").text);
		Assert.True(Play.Active("DamageCamera1"));
		Assert.False(Play.Active("mTanker0"));
		play.Do("wait 2");
		Assert.True(CarMain.STOPCONTROLLS);
		play.Do("wait 6.1");
		Assert.False(Play.Find<Camera>("DamageCamera1"));
		Assert.Equal("100", Play.Find<TextMesh>("PointsText(Clone)").text);
		play.Do("wait 2.5");
		Assert.Equal("320", Play.Text("Score"));
		Assert.True(Play.Active("GameOverPanel"));
		Assert.Equal("4000", Play.Text("mComboScoreText"));
		Assert.Equal("2000", Play.Text("mTankerScore"));
		// The final score is the sum of the three parts above: 320 + 4000 + 2000 = 6320.
		Assert.Equal("6320", Play.Text("mFinalScore"));
		Assert.Equal("1000", Play.Text("EarnedCoins"));
		Assert.True(Play.Active("m_Stars1"));
		Assert.Equal(6320, PlayerPrefs.GetInt("SingleLA"));

		// A retry with no combo adds none of the last race's combo.
		Crash(play.Do("key T", "wait 3.2", "press A", "wait 0.5"), 5).Do("wait 11");
		Assert.Equal("0", Play.Text("mComboScoreText"));
		Assert.Equal("50", Play.Text("mFinalScore"));
	}

	[Fact]
	public void ScoreBandsTheTankerConventionAndTheKeptHighScore()
	{
		// At speed 500 the race scores 5000 and sets HitTanker to 1, yet the tanker part is 0.
		Play play = Crash(SingleRace(), 500).Do("wait 11");
		Assert.Equal(1, PlayerPrefs.GetInt("HitTanker"));
		Assert.Equal("0", Play.Text("mTankerScore"));
		Assert.Equal("5000", Play.Text("mFinalScore"));
		Assert.Equal("1000", Play.Text("EarnedCoins"));
		Assert.Equal(5000, PlayerPrefs.GetInt("SingleLA"));

		// The retry scores 50 and earns 500 coins, but the saved high score stays at 5000.
		Crash(play.Do("key T", "wait 3.2", "press A", "wait 0.5"), 5).Do("wait 11");
		Assert.Equal("50", Play.Text("mFinalScore"));
		Assert.Equal("500", Play.Text("EarnedCoins"));
		Assert.True(Play.Active("m_Stars0"));
		Assert.Equal(5000, PlayerPrefs.GetInt("SingleLA"));
		Assert.Equal(1000, MenuMain.saveFile.GetInt("Coins", 0));
	}

	[Fact]
	public void AfterTheRaceTheCoinsAndNitrosAreSavedAndTheMenuReopens()
	{
		// The race starts with 200 coins; after going back to the menu the saved total is 700.
		Play play = Crash(SingleRace(200), 20).Do("click MAIN UseNitro", "wait 11");
		play.Do("click MAIN HideGameOverPanel");
		Assert.False(Play.Active("GameOverPanel"));
		play.Do("click MAIN ShowGameOverPanel", "click MAIN SlowTime");
		Assert.True(Play.Active("GameOverPanel"));
		Assert.Equal(0.15f, Time.timeScale, 3);
		play.Do("click MAIN LoadMain", "wait 0.1");
		Assert.Equal("MainMenu", EngineHost.SceneName);
		Assert.Equal(700, MenuMain.saveFile.GetInt("Coins", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("Nitro"));
		Assert.True(Play.Active("TrackScreen"));
	}

	[Fact]
	public void ACircuitRunsItsCoursesToTheSummaryWithTheTournamentScores()
	{
		Play play = Race(0, "LoadTournamentUI", "LoadTournament");
		for (int course = 0; course < 3; course++)
		{
			if (course > 0)
				play.Do("wait 0.02", "wait 3.2", "press A", "wait 1");
			// Each course crashes at a higher speed: 100, 200, then 300.
			Crash(play, 100 * (course + 1)).Do("wait 11");
			Assert.True(Play.Active("CircuitOverPanel"));
			Assert.Equal("5000", Play.Text("mStarRatings1"));
			play.Do("click MAIN FinishCircuit");
		}
		play.Do("wait 0.04");
		Assert.Equal("CircuitFinish", EngineHost.SceneName);
		// The second and third courses are kept as 2000 and 3000, and the summary shows 3000 as
		// the final score.
		Assert.Equal(2000, MenuMain.mTourneCourse_1);
		Assert.Equal(3000, MenuMain.mTourneCourse_2);
		Assert.Equal(3000, PlayerPrefs.GetInt("2"));
		Assert.Equal("Desert", Play.Text("mNameText"));
		Assert.Equal("3000", Play.Text("mFinalScore"));
		play.Do("click RaceComplete LoadIAPMenu", "wait 0.02");
		Assert.Equal("IAPMenu", EngineHost.SceneName);
	}
}
