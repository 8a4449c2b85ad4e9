using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void MainMenuButtonsReplayTheLevelThenBuyTheNext()
	{
		StartLevelOne();
		Wait(1);
		MainMenuPanel menu = scene.mainMenu.GetComponent<MainMenuPanel>();
		Assert.False(menu.NewGameBtn.activeSelf);
		Assert.True(menu.PrvGameBtn.activeSelf);
		Do("press MainMenu ReplayAndNewGame");
		Assert.Equal(1, Globals.level);
		Assert.Equal(1, Globals.pick);
		Assert.Equal(111 - 14, Globals.coins);
		Assert.Equal(1, scene.player.GetComponent<GenerateBalls>().reapet);

		Globals.G3Int = Globals.G3Goal;
		Wait(1.1);
		Assert.True(Globals.hasCompletedLevel);
		Assert.True(menu.NewGameBtn.activeSelf);
		Do("press MainMenu BuyAndNewGame");
		Assert.Equal(2, Globals.level);
		Assert.Equal(0, Globals.pick);
		Assert.Equal(97 - 16, Globals.coins);
		Assert.True(Globals.isPlaying);
		Assert.Equal(124, Globals.GameTime);
	}
}
