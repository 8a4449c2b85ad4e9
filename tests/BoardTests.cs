using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	[Fact]
	public void DraggedChainOfFourIsClearedOnceForOneCoin()
	{
		StartLevelOne();
		Wait(1);
		scene.player.GetComponent<SelectBalls>().oldSelection = true;
		GameObject[] chain = { Ball(0, 20, 0), Ball(0, 21, 0), Ball(0, 22, 0), Ball(0, 23, 0) };
		int score = Globals.Gamescore;
		Do("touch 20 0 21 0 22 0 23 0");
		Wait(13);
		foreach (GameObject ball in chain)
			Assert.False(ball.activeSelf);
		Assert.Equal(score + 40, Globals.Gamescore);
		Assert.Equal(1, Globals.G3Int);
		Assert.Empty(scene.player.GetComponent<SelectBalls>().selectedBalls);
	}
}
