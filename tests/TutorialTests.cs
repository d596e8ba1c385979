using UnityEngine;
using Xunit;

public class TutorialTests
{
	static Play Training(string level)
	{
		return new Play(0).Start().Do("wait 0.1", "load " + level, "wait 0.5");
	}

	[Fact]
	public void TrainingOneFreezesTimeForItsHintsThenRaces()
	{
		Play play = Training("Training_Level1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("3..", Play.Text("StartText"));
		play.Do("click Tutorial Increase", "wait 0.02");
		Assert.True(Play.Active("GasHint"));
		play.Do("click Tutorial Increase", "wait 0.02");
		Assert.True(Play.Active("SteerHint"));
		Assert.False(Play.Active("GasHint"));
		play.Do("click Tutorial Increase", "click Tutorial Increase", "wait 3.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Active("TutorialView"));
		Assert.Equal("GO!", Play.Text("StartText"));
		play.Do("click Tutorial LoadNextTraining", "wait 0.02");
		Assert.Equal("Training_Level2", EngineHost.SceneName);
	}

	[Fact]
	public void TrainingTwoGrantsANitroAndPaysTheComboRewardIntoTheSaveFile()
	{
		Play play = Training("Training_Level2");
		play.Do("click Tutorial Increase", "wait 0.02");
		Assert.True(Play.Active("NitroHint"));
		play.Do("click Tutorial Increase", "click Tutorial Increase", "click Tutorial Increase", "click Tutorial Increase", "wait 3.2");
		play.Do("click Tutorial ShowNitro");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(4, Play.Find<CarMain>("MAIN").nitroAmt);
		play.Do("press A", "click MAIN UseNitro");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Active("NitroTell"));
		play.Do("trigger PlayerBody StoppedTraffic", "wait 0.1");
		Assert.True(Play.Active("ComboTell"));
		play.Do("wait 2");
		Assert.False(Play.Active("ComboTell"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(500, MenuMain.saveFile.GetInt("Coins", 0));
		play.Do("click MAIN LoadMainMenuTut", "wait 0.1");
		Assert.Equal("500", Play.Text("coinAmt"));
		Assert.False(Play.Active("TutorialBox"));
	}
}
