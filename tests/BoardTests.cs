/*
 * Tests that drive level play through the GameTest helpers. They start level one or reuse the
 * running scene, place balls and pickups, and tap, drag or call level scripts directly. Simulated
 * time is advanced with Wait, and only then do they check ball activity, rewards, Globals counters
 * and panel text. Each test first sets the Globals flags, goals and script fields its checks
 * depend on. Effects that take time, such as clears, glides and crusher periods, are asserted only
 * after a Wait long enough to cover them.
 */
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	[Fact]
	public void TappedGroupIsClearedForItsRewardScoreAndXp()
	{
		StartLevelOne();
		Wait(1);
		// G2Bool is set with a goal of 100, far above one clear, so the goal stays open and G2Int
		// can be expected to equal the group's 4 balls at the end.
		Globals.G2Bool = true;
		Globals.G2Goal = 100;
		int score = Globals.Gamescore, xp = Globals.xp, wealth = Globals.hallOFWealth;
		GameObject[] group = Group(0, 4);
		Tap(group[0]);
		Wait(0.4);
		Assert.Equal(4, scene.player.GetComponent<SelectBalls>().selectedBalls.Count);
		// A tap on a separate ball outside the selected group is what finishes the move; the
		// GoldCoin reward must exist right after it, before any time passes.
		Tap(Ball(1, 20, -3));
		Assert.NotNull(GameObject.Find("GoldCoin"));
		Wait(0.2);
		foreach (GameObject ball in group)
			Assert.False(ball.activeSelf);
		// Worked numbers for 4 balls: score rises by 40, 10 a ball, xp by 44, and hallOFWealth by
		// 40 or 41, the range leaving one unit of slack.
		Assert.Equal(score + 40, Globals.Gamescore);
		Assert.Equal(xp + 44, Globals.xp);
		Assert.InRange(Globals.hallOFWealth - wealth, 40, 41);
		Assert.Equal(4, Globals.G2Int);
	}

	[Fact]
	public void TappedGroupSizesPayByRulesWithAndWithoutGoals()
	{
		StartLevelOne();
		Wait(1);
		(int size, bool coinsGoal, bool ironGoal, string reward)[] cases =
		{
			(3, false, false, null), (4, false, false, "GoldCoin"), (9, false, false, "Iron"), (15, false, false, "Copper"),
			(22, false, false, "Silver"), (30, false, false, "Gold"), (12, false, false, "Bin"),
			(10, false, false, "Iron"), (10, true, false, "GoldCoin"), (16, false, false, "Copper"), (16, false, true, "Iron"),
		};
		// Each case gives a group size, the two goal flags and the expected reward name, null
		// meaning none for 3 balls. Sizes 10 and 16 appear twice to show an open goal changes the
		// reward: 10 gives Iron, or GoldCoin with G3Bool; 16 gives Copper, or Iron with G4Bool.
		foreach ((int size, bool coinsGoal, bool ironGoal, string reward) in cases)
		{
			Globals.G3Bool = coinsGoal;
			Globals.G4Bool = ironGoal;
			// Goals of 1000 cannot be reached in this loop, so only the flags decide each case.
			Globals.G3Goal = Globals.G4Goal = 1000;
			TapAndClear(Group(0, size), 1);
			Assert.Equal(reward, Reward());
			// Lets each clear finish before the next group is built at the same place.
			Wait(0.2);
		}
		GameObject[] seven = Group(0, 7);
		TapAndClear(seven, 1);
		Wait(0.1);
		Assert.True(seven[6].activeSelf);
		Assert.True(seven[6].GetComponent<Ball>().lightB.activeSelf);
	}

	[Fact]
	public void DraggedChainOfFourIsClearedOnceForOneCoin()
	{
		StartLevelOne();
		Wait(1);
		// The drag path needs oldSelection set; the touch string lists x y pairs matching the four
		// chain balls at x 20 to 23, y 0.
		scene.player.GetComponent<SelectBalls>().oldSelection = true;
		GameObject[] chain = { Ball(0, 20, 0), Ball(0, 21, 0), Ball(0, 22, 0), Ball(0, 23, 0) };
		int score = Globals.Gamescore;
		Do("touch 20 0 21 0 22 0 23 0");
		Wait(13);
		foreach (GameObject ball in chain)
			Assert.False(ball.activeSelf);
		// Score rising by exactly 40 and G3Int by 1 shows the chain was cleared once, not once per
		// touched ball.
		Assert.Equal(score + 40, Globals.Gamescore);
		Assert.Equal(1, Globals.G3Int);
		Assert.Empty(scene.player.GetComponent<SelectBalls>().selectedBalls);
	}

	[Fact]
	public void BinClearsItsColourAndDoubledBallClearsItsNeighbour()
	{
		StartLevelOne();
		Wait(1);
		GameObject[] group = Group(0, 2);
		GameObject bin = Object.Instantiate(scene.binPrefab, new Vector3(4, -3, 0), Quaternion.identity);
		bin.name = "Bin";
		// Both group and farRed are made with first argument 0, farBlue with 1, which is why only
		// farRed is expected to go with the bin.
		GameObject farRed = Ball(0, 9, -1), farBlue = Ball(1, 9, -2);
		TapAndClear(group, 1);
		Assert.Single(scene.player.GetComponent<SelectBalls>().selectedBalls);
		Wait(0.2);
		Assert.False(bin.activeSelf);
		Assert.False(farRed.activeSelf);
		Assert.True(farBlue.activeSelf);
		// A cleared ball used again, as the pool does, and marked by a bin: it scores nothing.
		int score = Globals.Gamescore;
		group[0].transform.position = farRed.transform.position;
		group[0].SetActive(true);
		group[0].GetComponent<Ball>().isToBeDestroy = true;
		Wait(0.2);
		Assert.False(group[0].activeSelf);
		Assert.Equal(score, Globals.Gamescore);

		GameObject[] line = Group(2, 3);
		line[0].GetComponent<Ball>().duble = true;
		GameObject neighbour = Ball(3, 1, -3), beyond = Ball(4, 0, -3);
		Wait(0.1);
		TapAndClear(line, 1);
		Wait(0.2);
		Assert.False(line[0].activeSelf);
		Assert.False(neighbour.activeSelf);
		Assert.True(beyond.activeSelf);
	}

	[Fact]
	public void WallsCratesCrusherAndRevealAreaActOnBalls()
	{
		StartLevelOne();
		GameObject crack = GameObject.Find("CrackWall1");
		// The same three-ball row is cleared beside the wall twice; it must still stand before the
		// second clear and be gone after it.
		for (int round = 0; round < 2; round++)
		{
			Assert.True(crack.activeSelf);
			GameObject[] row = { Ball(0, 2.3f, -7.8f), Ball(0, 3.3f, -7.8f), Ball(0, 4.3f, -7.8f) };
			TapAndClear(row, 1);
			Wait(0.2);
		}
		Assert.False(crack.activeSelf);

		GameObject crate = Object.Instantiate(scene.woodBoxPrefab, new Vector3(1, -1, 0), Quaternion.identity);
		// With hits set to 1, one clear beside the crate is enough. The check uses ==, which
		// treats a destroyed object as null.
		crate.GetComponent<Obst>().hits = 1;
		TapAndClear(new[] { Ball(3, 2, -1), Ball(3, 3, -1), Ball(3, 4, -1) }, 1);
		Wait(0.2);
		Assert.True(crate == null);

		// Only the ball far out at (30, 5) is expected to stay hidden; the one near the play area
		// is shown after a short wait.
		GameObject hidden = Ball(0, 30, 5), shown = Ball(0, 5, -1);
		Wait(0.1);
		Assert.False(hidden.GetComponent<MeshRenderer>().isVisible);
		Assert.True(shown.GetComponent<MeshRenderer>().isVisible);

		Globals.levelDesign = 12;
		scene.player.GetComponent<DesignLevel>().DesLvl();
		Wait(1.5);
		Assert.Equal(0.1f, GameObject.Find("FatWall12").transform.localScale.y);
		Assert.Equal(new Vector3(4, -1.3f, 0), GameObject.Find("FatWall12").transform.localPosition);
	}

	[Fact]
	public void CrusherRemovesOneTouchingBallEachPeriodWhileNothingIsSelected()
	{
		// No StartLevelOne here: the scene as first set up holds the crusher. A 6.1 second wait
		// covers one period, so exactly one of the two touching balls goes; the survivor, once in
		// selectedBalls, lasts a further 6 seconds.
		Wait(1.1);
		GameObject a = Ball(0, 12, -6), b = Ball(1, 11.5f, -5.2f);
		Wait(6.1);
		Assert.NotEqual(a.activeSelf, b.activeSelf);
		GameObject left = a.activeSelf ? a : b;
		scene.player.GetComponent<SelectBalls>().selectedBalls.Add(left);
		Wait(6);
		Assert.True(left.activeSelf);
	}

	[Fact]
	public void CoinsAndBarsGlideToTheCollectorAndCountTowardGoalOrStock()
	{
		StartLevelOne();
		Wait(1);
		int time = Globals.GameTime;
		GameObject coin = Object.Instantiate(scene.coinPrefab, new Vector3(5.5f, -9, 0), Quaternion.identity);
		coin.name = "GoldCoin";
		// After 1.5 seconds the coin is still gliding and G3Int is 0; by 3.2 seconds it has
		// arrived.
		Wait(1.5);
		Assert.Equal(0, Globals.G3Int);
		Wait(1.7);
		Assert.Equal(1, Globals.G3Int);
		Assert.Equal(111, Globals.coins);

		// With G3Bool off, the next coin goes to stock, raising coins to 112 rather than a goal
		// count.
		Globals.G3Bool = false;
		Object.Instantiate(scene.coinPrefab, new Vector3(5.5f, -11, 0), Quaternion.identity).name = "GoldCoin";
		Object.Instantiate(scene.ironPrefab, new Vector3(5.5f, -11, 0), Quaternion.identity).name = "Iron";
		// GameTime is reset to 50 so the expected 52 does not depend on earlier waits.
		Globals.GameTime = time = 50;
		Wait(1.1);
		Assert.Equal(112, Globals.coins);
		Assert.Equal(1, Globals.iron);
		Assert.Equal(time + 3 - 1, Globals.GameTime);
		Assert.Equal("1", scene.main.GetComponent<MainPanel>().ironTxt.text);
		Assert.True(scene.main.GetComponent<MainPanel>().ironIm.activeSelf);
		Assert.False(scene.main.GetComponent<MainPanel>().coinIm.activeSelf);
	}

	[Fact]
	public void BackgroundChannelsTurnAtTheirBounds()
	{
		Wait(0.1);
		BackgroundColor back = scene.background.GetComponent<BackgroundColor>();
		// Worked steps of 6: r at 220 stops at 255 and leaves inDec[0] false; g at 4 stops at 0
		// and sets inDec[1]; b at 100 rises to 106. The material's blue is then 106 × 0.003921,
		// about 0.4156.
		back.colorIndex = 2;
		back.r = 220;
		back.changeBackColor(6);
		Assert.Equal(255, back.r);
		Assert.False(back.inDec[0]);
		back.g = 4;
		back.changeBackColor(6);
		Assert.Equal(0, back.g);
		Assert.True(back.inDec[1]);
		back.b = 100;
		back.changeBackColor(6);
		Assert.Equal(106, back.b);
		Assert.Equal(106 * 0.003921f, scene.background.GetComponent<MeshRenderer>().material.color.b);
	}
}
