using Xunit;

public class GoalTests : GameTest
{
	[Fact]
	public void GoalsCloseWhenReachedAndNoneLeftCompletesTheLevel()
	{
		StartLevelOne();
		Wait(1.1);
		Assert.True(scene.goals.GetComponent<GoalsPanel>().G3Panel.activeSelf);
		Assert.Equal(12, scene.goals.GetComponent<GoalsPanel>().G3Sld.maxValue);
		Globals.G3Int = 11;
		Wait(1);
		Assert.True(Globals.G3Bool);
		Assert.Equal(11, scene.goals.GetComponent<GoalsPanel>().G3Sld.value);
		Assert.False(Globals.hasCompletedLevel);
		Globals.G3Int = 12;
		Wait(1);
		Assert.False(Globals.G3Bool);
		Assert.False(scene.goals.GetComponent<GoalsPanel>().G3Panel.activeSelf);
		Assert.True(Globals.hasCompletedLevel);
	}

	[Fact]
	public void GoalBandsSetTargetsAndSliderMaxima()
	{
		Wait(0.1);
		Globals globals = scene.player.GetComponent<Globals>();
		GoalsPanel panel = scene.goals.GetComponent<GoalsPanel>();
		Globals.level = 2;
		globals.SetNewGoals();
		Assert.Equal(new[] { false, false, true, false, false, false, false }, new[] { Globals.G1Bool, Globals.G2Bool, Globals.G3Bool, Globals.G4Bool, Globals.G5Bool, Globals.G6Bool, Globals.G7Bool });
		Assert.Equal(13, Globals.G3Goal);
		Globals.level = 10;
		globals.SetNewGoals();
		Assert.Equal(new[] { 190, 0, 21, 0 }, new[] { Globals.G1Goal, Globals.G2Goal, Globals.G3Goal, Globals.G4Goal });
		Assert.Equal(190, panel.G1Sld.maxValue);
		Globals.level = 200;
		globals.SetNewGoals();
		Assert.Equal(new[] { 200, 1199, 319, 112, 101, 95, 77 }, new[] { Globals.G1Goal, Globals.G2Goal, Globals.G3Goal, Globals.G4Goal, Globals.G5Goal, Globals.G6Goal, Globals.G7Goal });
		Assert.Equal(77, panel.G7Sld.maxValue);
		Assert.True(Globals.isPlaying);
	}
}
