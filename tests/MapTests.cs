using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
	[Fact]
	public void CompletedLevelPlacesTheNextSignAndTheMarkerDrivesThere()
	{
		StartLevelOne();
		Wait(1);
		Globals.G3Int = 12;
		Wait(1.1);
		scene.newReplay.SetActive(true);
		Do("press NewLevelButton");
		Wait(0.1);
		Assert.True(scene.mapCamera.activeSelf);
		Assert.False(scene.mainCamera.activeSelf);
		GameObject next = GameObject.Find("2");
		MapSign sign = next.GetComponent<MapSign>();
		Assert.Equal(19, sign.coinsToBuy);
		Assert.InRange(next.transform.position.x, -470 - 123, -470 + 123);
		Assert.InRange(next.transform.position.z, -9520 - 123, -9520 + 123);
		Assert.Equal(-49, next.transform.position.y);
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "player.dgs")));
		PlayerSign marker = scene.playerSign.GetComponent<PlayerSign>();
		Assert.Same(next, marker.targetObject);
		Wait(90);
		Assert.False(marker.moving);
		Assert.InRange(Vector3.Distance(scene.playerSign.transform.position, next.transform.position), 0, 0.5f);
		Assert.Same(sign.activeMat, next.GetComponent<MeshRenderer>().material);
		Assert.Same(sign.doneMat, GameObject.Find("1").GetComponent<MeshRenderer>().material);
		Assert.Equal((Color)sign.canBuyColor, sign.enterLevel.GetComponent<UnityEngine.UI.Image>().color);
		Assert.Same(scene.mapCamera.GetComponent<Camera>(), sign.plate.worldCamera);
		Build();
		Wait(0.1);
		Assert.Equal(19, Script<MapSign>("2").coinsToBuy);
	}

	[Fact]
	public void EnteringAMineNeedsCoinsAndAPickOrLunchbox()
	{
		Wait(1.5);
		Do("press 1");
		Assert.True(scene.exchange.activeSelf);
		Assert.Equal(0, Globals.level);
		Do("press ExchangeClose");
		Globals.pick = Globals.food = 0;
		Do("press 1");
		Assert.True(scene.exchange.activeSelf);
		Assert.True(scene.mapCamera.activeSelf);
		Do("press ExchangeClose");
		Globals.food = 1;
		Do("press 1");
		Assert.False(scene.mapCamera.activeSelf);
		Assert.True(scene.mainCamera.activeSelf);
		Assert.Equal(1, Globals.level);
	}
}
