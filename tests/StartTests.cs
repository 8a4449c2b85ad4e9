using System;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void NewPlayerStartsOnTheMapWithMineOneAndSignsIn()
	{
		Wait(1);
		Assert.Equal(3, Globals.pick);
		Assert.Equal(1, Globals.food);
		Assert.True(scene.mapCamera.activeSelf);
		Assert.False(scene.mainCamera.activeSelf);
		MapSign sign = Script<MapSign>("1");
		Assert.Equal(16, sign.coinsToBuy);
		Assert.Equal(new Vector3(-470, -49, -9520), sign.transform.position);
		PlayerSign marker = scene.playerSign.GetComponent<PlayerSign>();
		Assert.Same(sign.gameObject, marker.targetObject);
		Assert.True(marker.moving);
		Assert.Equal(Environment.UserName, Globals.userName);
		Assert.Equal("127.0.0.1", scene.playGames.GetComponent<GooglePlayManager>().pingAddress);
		Assert.True(Globals.conectedToGP);
		Assert.Same(scene.main.GetComponent<MainPanel>().GLogo, scene.main.GetComponent<MainPanel>().LogoIm.sprite);
	}
}
