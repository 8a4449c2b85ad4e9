using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	string SaveFile { get { return Path.Combine(folder, "player.dgs"); } }

	[Fact]
	public void SavedStateComesBackInANewSceneWithItsDepth()
	{
		StartLevelOne();
		Wait(1);
		Do("press CameraOptionsButton");
		Do("slide DepthSlider 7");
		Globals.coins = 200;
		Globals.iron = 2;
		Globals.G3Int = 5;
		Globals.ActiveMusic = false;
		scene.player.GetComponent<Globals>().UpdateAndSaveData();
		Build();
		Wait(1.1);
		Assert.Equal(new[] { 200, 2, 1, 5, 12 }, new[] { Globals.coins, Globals.iron, Globals.level, Globals.G3Int, Globals.G3Goal });
		Assert.True(Globals.G3Bool);
		Assert.False(Globals.ActiveMusic);
		Assert.NotNull(GameObject.Find("1"));
		Assert.Equal(-7, Globals.CamPosZ);
		scene.player.GetComponent<MapManagment>().showXChange();
		Wait(0.1);
		Assert.Equal(200, Globals.coins);
		Do("press ExchangeClose");
		Do("press 1");
		Wait(0.1);
		Assert.True(Globals.isPlaying);
		Assert.Equal(-7, Globals.CamPosZ);
		Assert.Equal(-7, scene.mainCamera.transform.position.z);
	}

	[Fact]
	public void CompletedLevelOpensTheMapAndZeroDepthFallsBackInFront()
	{
		StartLevelOne();
		Wait(1);
		Globals.hasCompletedLevel = true;
		Globals.CamPosZ = 0;
		for (int i = 0; i < 40; i++)
			Globals.mapsPositions.Add(new mapSpots());
		scene.player.GetComponent<Globals>().SaveData();
		long longSave = new FileInfo(SaveFile).Length;
		Globals.mapsPositions.RemoveRange(1, 40);
		scene.player.GetComponent<Globals>().SaveData();
		Assert.True(new FileInfo(SaveFile).Length < longSave);
		Build();
		Wait(0.1);
		Assert.Equal(-4.5f, Globals.CamPosZ);
		Assert.True(scene.mapCamera.activeSelf);
		Assert.Equal(-1, Globals.levelDesign);
		Assert.NotNull(GameObject.Find("2"));
		Assert.Equal(2, Globals.mapsPositions.Count);
	}

	[Fact]
	public void SaveHoldingAnotherTypeIsRefused()
	{
		using (FileStream file = File.Create(SaveFile))
#pragma warning disable SYSLIB0011
			new BinaryFormatter().Serialize(file, new System.Collections.ArrayList { 1 });
#pragma warning restore SYSLIB0011
		Assert.Contains("Unexpected type in save data: System.Collections.ArrayList", Captured(() => Wait(0.1)));
		Assert.Equal(0, Globals.pick);
		Assert.Null(GameObject.Find("1"));
	}
}
