using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashReachesTheMenuWithTheSavedCoinsAndTheFirstGameTutorial()
	{
		new Play(1234).Start();
		Assert.Equal("MainMenu", EngineHost.SceneName);
		Assert.Equal("1234", Play.Text("coinAmt"));
		Assert.True(Play.Active("TutorialBox"));
		Assert.Equal(0, EngineHost.ExceptionCount);

		// A first launch keeps the 500 starting coins past LoadMain, in the save file too.
		new Play().Start();
		Assert.Equal("500", Play.Text("coinAmt"));
		Assert.Equal(500, MenuMain.saveFile.GetInt("Coins", 0));
	}
}
