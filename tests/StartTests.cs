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
	}
}
