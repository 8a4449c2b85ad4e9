using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : GameTest
{
	string Typed { get { return scene.instructionText.GetComponent<Text>().text; } }

	[Fact]
	public void InstructionsTypeGreetingGoalsAndGivenMessagesThenHide()
	{
		Wait(0.5);
		Assert.InRange(Typed.Length, 3, 7);
		Assert.StartsWith(Typed, "   hi miner, tap on the mine symbol to start digging");
		Globals.coins = 0;
		Globals.iron = 1;
		scene.player.GetComponent<GenerateBalls>().buyNewLevel();
		string joined = "hi miner, tap on the mine symbol to start digging   sell your ore to get more coins. buy picks and launchboxes.";
		Wait(joined.Length * 0.1);
		Assert.Equal(joined, Typed);
		Wait(1.1);
		Assert.False(scene.instructions.activeSelf);
		Do("press ExchangeClose");
		Do("press 1");
		Assert.Equal("Mine : 1   Gather 12 coins. - Clear 4 rocks.  ", scene.instructionText.GetComponent<TypeWritter>().TypeText);
	}

	[Fact]
	public void SoundTogglesVolumesMusicAndLeaderboardButton()
	{
		Do("press OptionsButton");
		Wait(1.1);
		Assert.True(scene.options.GetComponent<OptionsMenu>().leaderboardBtn.activeSelf);
		Do("press MusicButton");
		Wait(0.1);
		Assert.True(scene.musicList.GetComponent<AudioSource>().mute);
		Do("press MusicButton");
		Do("slide MusicSlider 1");
		Do("slide SoundSlider 1.5");
		Wait(0.1);
		Assert.Equal(0.5f, scene.musicList.GetComponent<AudioSource>().volume);
		Assert.Equal(0.75f, Globals.SoundFx);
		Do("press SoundButton");
		Assert.False(Globals.ActiveSoundFX);
		Do("press SoundToggle");
		Assert.True(Globals.ActiveSoundFX);
		StartLevelOne();
		Wait(0.1);
		Assert.True(scene.music.GetComponent<AudioSource>().isPlaying);
		Globals.Gamescore = 10;
		Wait(17);
		Assert.Same(scene.musicList.GetComponent<MusicList>().high, scene.musicList.GetComponent<AudioSource>().clip);
		Do("press SoundButton");
		Wait(0.1);
		Assert.False(scene.music.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CameraModesDepthAndViewFollowTheOptions()
	{
		Globals.CamPosZ = -6;
		Wait(0.1);
		Globals.CamPosZ = -6;
		Do("press CameraOptionsButton");
		Assert.Equal(6, scene.cameraOptions.GetComponent<CameraOptionsPanel>().zPosSlider.value);
		StartLevelOne();
		Wait(8);
		Assert.Equal(60, scene.mainCamera.GetComponent<Camera>().fieldOfView);
		Vector3 at = scene.mainCamera.transform.position;
		Assert.InRange(at.x, -0.5f, 11.5f);
		Assert.InRange(at.y, -10, 0);
		Do("press TiltButton");
		Assert.Equal((Color)scene.cameraOptions.GetComponent<CameraOptionsPanel>().active, scene.cameraOptions.GetComponent<CameraOptionsPanel>().camManualBtn.color);
		Do("slide DepthSlider 8");
		Do("tilt 1 -1 0");
		Wait(21);
		Assert.Equal(new Vector3(10.36f, 0.09f, -8), scene.mainCamera.transform.position);
		Assert.Equal(10.36f, scene.background.transform.position.x, 0.001f);
		Assert.Equal(0.09f, scene.background.transform.position.y, 0.001f);
		Do("press MixedButton");
		CameraMove move = scene.mainCamera.GetComponent<CameraMove>();
		bool tilting = move.cameraMovment;
		Wait(27);
		Assert.NotEqual(tilting, move.cameraMovment);
		Assert.NotEqual(move.autoMovment, move.cameraMovment);
		Do("press HelpButton");
		Assert.NotEqual(Quaternion.identity, scene.tiltIcon.transform.rotation);
		Globals.GameTime = 0;
		Wait(1.1);
		Assert.Equal(1, scene.mainCamera.GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void AutoCameraTargetsABallInsideTheLimitsAndWaitsWhileNoneIsShown()
	{
		StartLevelOne();
		Wait(1);
		GameObject[] balls = { Ball(0, 2, -3), Ball(1, 3, -3), Ball(2, 7, -3), Ball(3, 5, -3) };
		Wait(0.1);
		CameraMove move = scene.mainCamera.GetComponent<CameraMove>();
		move.limitAr = 4.5f;
		move.limitDex = 5.5f;
		move.limitKato = -5;
		move.visableBall = new System.Collections.Generic.List<GameObject>(balls);
		move.ballIndex = 0;
		move.GetCoordinates();
		Assert.Same(balls[3], move.cameraX);

		Wait(11);
		Globals.G3Int = 12;
		Globals.GameTime = 2;
		Wait(3.5);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		Do("press NewGameButton");
		Wait(1);
		Assert.DoesNotContain("CameraMove", Captured(() => { Do("press 2"); Wait(0.5); }));
		Assert.True(Globals.isPlaying);
		Assert.NotNull(move.cameraX);
	}

	[Fact]
	public void BackClosesTheTopPanelThenOffersExit()
	{
		Wait(0.1);
		Do("press CameraOptionsButton");
		Do("press OptionsButton");
		scene.exchange.SetActive(true);
		GameObject[] order = { scene.cameraOptions, scene.options, scene.instructions, scene.exchange };
		foreach (GameObject panel in order)
		{
			Assert.True(panel.activeSelf);
			Do("back");
			Assert.False(panel.activeSelf);
		}
		Assert.False(scene.exit.activeSelf);
		Do("back");
		Assert.True(scene.exit.activeSelf);
		scene.mainMenu.SetActive(false);
		scene.endGame.SetActive(true);
		Do("back");
		Assert.True(scene.mainMenu.activeSelf);
		Assert.False(scene.endGame.activeSelf);
		Do("press QuitButton");
		Assert.True(Loop.quit);
	}
}
