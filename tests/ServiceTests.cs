using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void LeaderboardsAreReportedInOrderAndShownWhenSignedIn()
	{
		Wait(0.1);
		Globals.Gamescore = 1; Globals.hallOFWealth = 2; Globals.coins = 3; Globals.iron = 4;
		Globals.coper = 5; Globals.silver = 6; Globals.gold = 7; Globals.SumOfGameTime = 8;
		string reports = Captured(() => scene.playGames.GetComponent<GooglePlayManager>().UpdateLeaderBoards());
		Assert.Equal("leaderboard board_score: 1|leaderboard board_wealth: 2|leaderboard board_coins: 3|leaderboard board_iron: 4|leaderboard board_copper: 5|leaderboard board_silver: 6|leaderboard board_gold: 7|leaderboard board_time: 8000",
			string.Join("|", reports.Trim().Split(Environment.NewLine)));
		Assert.Contains("board_time: 8000", Captured(() => { Do("press OptionsButton"); Do("press LeaderboardButton"); }));
	}

	[Fact]
	public void UnansweredPingShowsNotConnectedAfterTenSeconds()
	{
		scene.playGames.GetComponent<GooglePlayManager>().pingAddress = "";
		Wait(9.5);
		Assert.False(Globals.conectedToGP);
		Wait(1);
		Assert.False(Globals.conectedToGP);
		Assert.True(scene.instructions.activeSelf);
		Assert.StartsWith("Your device is not conected", scene.instructionText.GetComponent<TypeWritter>().TypeText);
	}

	[Fact]
	public void FourNetSlowWindowsFreezeBallRotation()
	{
		StartLevelOne();
		Globals.GameTime = 100000;
		Loop.step = 0.2f;
		Wait(170);
		Assert.True(Globals.FreezRotation);
		Assert.True(scene.frames.GetComponent<frameCounter>().haslowered);
		Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ, Ball(0, 30, 0).GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void PlayGamesHelpersAnswer()
	{
		Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
		Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.InternalError));
		object player = Activator.CreateInstance(typeof(GooglePlayGames.BasicApi.Multiplayer.Player), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { "miner", "p1", null }, null);
		Assert.IsAssignableFrom<GooglePlayGames.PlayGamesUserProfile>(player);
	}
}
