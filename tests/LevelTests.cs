using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void MainMenuReplaysAndItsNewGameGoesByTheMap()
	{
		StartLevelOne();
		Wait(1);
		MainMenuPanel menu = scene.mainMenu.GetComponent<MainMenuPanel>();
		Assert.False(menu.NewGameBtn.activeSelf);
		Assert.True(menu.PrvGameBtn.activeSelf);
		Do("press ReplayButton");
		Assert.Equal(1, Globals.level);
		Assert.Equal(1, Globals.pick);
		Assert.Equal(111 - 14, Globals.coins);
		Assert.Equal(1, scene.player.GetComponent<GenerateBalls>().reapet);

		Globals.G3Int = Globals.G3Goal;
		Wait(1.1);
		Assert.True(Globals.hasCompletedLevel);
		Assert.True(menu.NewGameBtn.activeSelf);
		Do("press NewGameButton");
		Assert.True(scene.mapCamera.activeSelf);
		Assert.Equal(2, Script<MapSign>("2").LevelNumber);
		Do("press ReplayButton");
		Assert.True(scene.mainCamera.activeSelf);
		Assert.False(scene.mapCamera.activeSelf);
		Assert.Equal(1, Globals.level);
		Assert.Equal(2, scene.player.GetComponent<GenerateBalls>().reapet);
		Assert.True(Globals.isPlaying);
		Assert.Equal(124, Globals.GameTime);
	}

	[Fact]
	public void LevelAndReplayPricesAndTheirBrokeBranches()
	{
		StartLevelOne();
		Wait(1);
		GenerateBalls generate = scene.player.GetComponent<GenerateBalls>();
		Globals.level = 10;
		Globals.coins = 50;
		generate.buyNewLevel();
		Assert.Equal(new[] { 11, 4, 1 }, new[] { Globals.level, Globals.coins, Globals.pick });

		Globals.pick = 0;
		Globals.coins = 100;
		generate.buyNewLevel();
		Assert.Equal(new[] { 12, 100 - 50, 4, 0 }, new[] { Globals.level, Globals.coins, Globals.pick, Globals.food });
		Assert.Equal(12, Globals.levelDesign);

		Globals.level = 20;
		Globals.coins = 32;
		generate.replayLevel();
		Assert.Equal(32 + 123, Globals.coins);
		Assert.True(scene.freeCrate.activeSelf);
		generate.replayLevel();
		Assert.Equal(new[] { 155 - 36, 3 }, new[] { Globals.coins, Globals.pick });
		Globals.coins = 5;
		Globals.iron = 1;
		generate.buyNewLevel();
		Assert.True(scene.exchange.activeSelf);
		Assert.Equal(5, Globals.coins);

		Globals.coins = 500;
		for (int i = 0; i < 3; i++)
			generate.replayLevel();
		Assert.Equal(3, generate.reapet);
		Assert.Equal(1, generate.moreBalls);
		Assert.Equal(4, generate.maxIndex);
	}

	[Fact]
	public void LayoutIsTheOnlyOneActiveAndBallsSpawnAtItsPointsAndAreReused()
	{
		StartLevelOne();
		Wait(0.1);
		Assert.Equal(new[] { "Spawn1_0", "Spawn1_1" }, System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("GenGroup"), g => g.name));
		Assert.Equal(new[] { "Holder1" }, System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("WallHolder"), g => g.name));
		GenerateBalls generate = scene.player.GetComponent<GenerateBalls>();
		Assert.Equal(102, generate.NOB);
		Wait(10.5);
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		Assert.InRange(balls.Length, 90, 108);
		foreach (GameObject ball in balls)
			Assert.Contains(ball.transform.position, System.Array.ConvertAll(generate.GenPositions, p => p.transform.position));
		Assert.NotNull(GameObject.Find("WoodBox"));
		int pooled = generate.ballPool.Count;
		generate.ClearEvrything();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		generate.hourGlassNum = 1;
		Wait(7);
		Assert.Equal(pooled, generate.ballPool.Count);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Ball"));
		Assert.NotNull(GameObject.Find("HourGlass"));

		Globals.level = 26;
		Globals.levelDesign = -1;
		scene.player.GetComponent<DesignLevel>().DesLvl();
		Assert.InRange(Globals.levelDesign, 1, 12);
		Wait(1);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Ball"));

		Globals.level = 64;
		Globals.levelDesign = -1;
		scene.player.GetComponent<DesignLevel>().DesLvl();
		Wait(2);
		Assert.Equal(8, generate.maxIndex);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Ball"), b => b.name == "Cyan" || b.name == "White");
	}
}
