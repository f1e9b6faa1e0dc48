using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void SplashWaitsTwoSecondsThenAnyKeyStartsTheGame()
	{
		World.Load(0);
		// 90 frames at 0.02 s are 1.8 s, so space held before two seconds and 20 more frames
		// without keys leave the splash showing.
		World.Run(90, "space");
		World.Run(20);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Step("space");
		Assert.Equal("white cubes", Application.loadedLevelName);
	}

	[Fact]
	public void RReloadsTheGameScene()
	{
		World.Load(1);
		GameObject player = GameObject.Find("player");
		World.Run(5, "right");
		Host.Step("r");
		// R destroys the old scene's player at once.
		Assert.False(player);
		Assert.Equal(1, Application.loadedLevel);
		Host.Step();
		Assert.Equal(0, GameObject.Find("player").transform.position.x);
	}
}
