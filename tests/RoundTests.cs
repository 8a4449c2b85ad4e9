using System.IO;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void ClockRunsDownThenTheRoundEndsSavesAndReports()
	{
		StartLevelOne();
		Wait(12);
		Assert.Equal(124 - 12, Globals.GameTime);
		Assert.Equal(124 - 12, scene.main.GetComponent<MainPanel>().timerBar.value);
		GameObject glass = Object.Instantiate(scene.hourGlassPrefab, new Vector3(), Quaternion.identity);
		int xp = Globals.xp;
		Wait(3.1);
		Assert.Equal(124 - 12, Globals.GameTime);
		Assert.Equal(xp + 3, Globals.xp);
		Wait(8);
		Assert.True(glass == null);
		Globals.GameTime = 2;
		Globals.Gamescore = 70;
		string reports = Captured(() => Wait(3.5));
		Assert.False(Globals.isPlaying);
		Assert.True(scene.endGame.activeSelf);
		Assert.Equal("Score : 70", scene.endGame.GetComponent<EndGamePanel>().scoreTxt.text);
		Assert.True(scene.endGame.GetComponent<EndGamePanel>().G3Im.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		Assert.True(File.Exists(Path.Combine(folder, "player.dgs")));
		Assert.Contains("leaderboard board_score: 70", reports);
	}

	[Fact]
	public void HudShowsCountsAndTheXpGoalLevelsUp()
	{
		StartLevelOne();
		MainPanel hud = scene.main.GetComponent<MainPanel>();
		Assert.Equal("2", hud.picksTxt.text);
		Assert.Equal("1", hud.lunchesTxt.text);
		Assert.Same(hud.GLogo, hud.LogoIm.sprite);
		Globals.xp = 1300;
		int wealth = Globals.hallOFWealth;
		Wait(11);
		Assert.Equal(0, Globals.xp);
		Assert.Equal(1234 + 973, Globals.xpGoal);
		Assert.InRange(Globals.hallOFWealth - wealth, 1234, 1234 + 123 + 12);
		Wait(1.1);
		Assert.Equal(2207, hud.XPBar.maxValue);
		Assert.True(scene.adButton.activeSelf);
	}
}
