/*
 * Starts a first game with crash mode's track already saved, opens the training levels from the
 * menu's tutorial box and checks their frozen hints, score key, nitro grant and one-time reward.
 * TrainingOne is the shared start and also checks that the training level ignores crash mode's
 * setup.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>A first game after crash mode's track was selected: the menu's tutorial box opens
	/// the first training level, which keeps its own settings.</summary>
	static Play TrainingOne()
	{
		Play play = new Play(0);
		// Written before Start, so the session begins with the preference already set, one
		// tab-separated type, key and value per line.
		File.WriteAllText(Path.Combine(play.DataPath, "PlayerPrefs.txt"), "int\tSelectedTrack\t16\n");
		play.Start().Do("click TutorialBox LoadTraining", "wait 0.1");
		Assert.Equal("Training_Level1", EngineHost.SceneName);
		Assert.False(Play.Active("CrashStuff"));
		return play;
	}

	[Fact]
	public void TrainingOneFreezesTimeForItsHintsThenRacesUnderItsOwnScoreKey()
	{
		Play play = TrainingOne();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("3..", Play.Text("StartText"));
		// Time stays frozen while each Increase click moves on to the next hint.
		play.Do("click Tutorial Increase", "wait 0.02");
		Assert.True(Play.Active("GasHint"));
		play.Do("click Tutorial Increase", "wait 0.02");
		Assert.True(Play.Active("SteerHint"));
		Assert.False(Play.Active("GasHint"));
		// After the last hint, time runs again and the countdown ends within 3.1 seconds.
		play.Do("click Tutorial Increase", "click Tutorial Increase", "wait 3.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Active("TutorialView"));
		Assert.Equal("GO!", Play.Text("StartText"));
		play.Do("press A", "wait 1", "trigger PlayerBody Traffic0", "collide Vehicle0 Traffic0 20", "wait 11");
		Assert.True(Play.Active("GameOverPanel"));
		// The training score is kept under SingleTraining, not SingleLA.
		Assert.True(PlayerPrefs.GetInt("SingleTraining") > 0);
		Assert.False(PlayerPrefs.HasKey("SingleLA"));
		play.Do("click Tutorial LoadNextTraining", "wait 0.02");
		Assert.Equal("Training_Level2", EngineHost.SceneName);
	}

	[Fact]
	public void TrainingTwoGrantsANitroAtNitroGoAndPaysTheComboRewardOnce()
	{
		Play play = TrainingOne().Do("click Tutorial LoadNextTraining", "wait 0.1", "click Tutorial Increase", "wait 0.02");
		Assert.True(Play.Active("NitroHint"));
		play.Do("click Tutorial Increase", "click Tutorial Increase", "click Tutorial Increase", "click Tutorial Increase", "wait 3.2");
		// NitroGo pauses the game to show NitroTell, and using nitro then passing NitroGo again
		// resumes without changing the count of 4.
		play.Do("press A", "wait 0.5", "trigger PlayerBody NitroGo");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("NitroTell"));
		Assert.Equal(4, Play.Find<CarMain>("MAIN").nitroAmt);
		play.Do("click MAIN UseNitro", "trigger PlayerBody NitroGo");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Active("NitroTell"));
		Assert.Equal(4, Play.Find<CarMain>("MAIN").nitroAmt);
		play.Do("trigger PlayerBody StoppedTraffic", "wait 0.1");
		Assert.True(Play.Active("ComboTell"));
		play.Do("wait 2");
		Assert.False(Play.Active("ComboTell"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(500, MenuMain.saveFile.GetInt("Coins", 0));
		// The combo reward is paid only once: pressing T afterwards leaves the coins at 500.
		play.Do("key T", "wait 0.1");
		Assert.Equal(500, MenuMain.saveFile.GetInt("Coins", 0));
		play.Do("click MAIN LoadMainMenuTut", "wait 0.1");
		Assert.Equal("500", Play.Text("coinAmt"));
		Assert.False(Play.Active("TutorialBox"));
	}
}
