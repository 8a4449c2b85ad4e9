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
		Wait(6.5);
		Assert.False(scene.instructions.activeSelf);
		StartLevelOne();
		Assert.Equal("Mine : 1   Gather 12 coins. - Clear 4 rocks.  ", scene.instructionText.GetComponent<TypeWritter>().TypeText);
		Wait(8);
		Globals.coins = 0;
		Globals.iron = 1;
		scene.player.GetComponent<GenerateBalls>().buyNewLevel();
		Wait(2.1);
		Assert.True(scene.instructions.activeSelf);
		Assert.Contains("sell your", Typed);
	}

	[Fact]
	public void SoundTogglesVolumesMusicAndLeaderboardButton()
	{
		scene.options.SetActive(true);
		Wait(1.1);
		Assert.True(scene.options.GetComponent<OptionsMenu>().leaderboardBtn.activeSelf);
		Do("press Options toggleMusic");
		Wait(0.1);
		Assert.True(scene.musicList.GetComponent<AudioSource>().mute);
		Do("press Options toggleMusic");
		Do("slide MusicSlider 1");
		Do("slide SoundSlider 1.5");
		Wait(0.1);
		Assert.Equal(0.5f, scene.musicList.GetComponent<AudioSource>().volume);
		Assert.Equal(0.75f, Globals.SoundFx);
		Do("press Options toggleSFX");
		Assert.False(Globals.ActiveSoundFX);
		Do("press MainMenu ToggleSounds");
		Assert.True(Globals.ActiveSoundFX);
		StartLevelOne();
		Wait(0.1);
		Assert.True(scene.music.GetComponent<AudioSource>().isPlaying);
		Globals.Gamescore = 10;
		Wait(17);
		Assert.Same(scene.musicList.GetComponent<MusicList>().high, scene.musicList.GetComponent<AudioSource>().clip);
		Do("press Options toggleSFX");
		Wait(0.1);
		Assert.False(scene.music.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CameraModesDepthAndViewFollowTheOptions()
	{
		Globals.CamPosZ = -6;
		Wait(0.1);
		Globals.CamPosZ = -6;
		scene.cameraOptions.SetActive(true);
		Wait(0.1);
		Assert.Equal(6, scene.cameraOptions.GetComponent<CameraOptionsPanel>().zPosSlider.value);
		StartLevelOne();
		Wait(8);
		Assert.Equal(60, scene.mainCamera.GetComponent<Camera>().fieldOfView);
		Vector3 at = scene.mainCamera.transform.position;
		Assert.InRange(at.x, -0.5f, 11.5f);
		Assert.InRange(at.y, -10, 0);
		Do("press CameraOptions cameraManual");
		Do("press CameraOptions cameraOptionsUdate");
		Assert.Equal((Color)scene.cameraOptions.GetComponent<CameraOptionsPanel>().active, scene.cameraOptions.GetComponent<CameraOptionsPanel>().camManualBtn.color);
		Do("slide DepthSlider 8");
		Do("tilt 1 -1 0");
		Wait(21);
		Assert.Equal(new Vector3(10.36f, 0.09f, -8), scene.mainCamera.transform.position);
		Assert.Equal(10.36f, scene.background.transform.position.x, 0.001f);
		Assert.Equal(0.09f, scene.background.transform.position.y, 0.001f);
		Do("press CameraOptions cameraMixed");
		CameraMove move = scene.mainCamera.GetComponent<CameraMove>();
		bool tilting = move.cameraMovment;
		Wait(27);
		Assert.NotEqual(tilting, move.cameraMovment);
		Assert.NotEqual(move.autoMovment, move.cameraMovment);
		scene.help.SetActive(true);
		Wait(0.1);
		Assert.NotEqual(Quaternion.identity, scene.tiltIcon.transform.rotation);
		Globals.GameTime = 0;
		Wait(1.1);
		Assert.Equal(1, scene.mainCamera.GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void BackClosesTheTopPanelThenOffersExit()
	{
		Wait(0.1);
		scene.cameraOptions.SetActive(true);
		scene.options.SetActive(true);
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
		Do("press BackButton exitApp");
		Assert.True(Loop.quit);
	}
}
