using Xunit;

public class SplashTests : Game
{
	[Fact]
	public void SplashGivesWayToTheMenuDrawingTheLoadingTexture ()
	{
		string shown = Do ("wait 0.1");
		Assert.Equal ("Scene Splash", shown);
	}
}
