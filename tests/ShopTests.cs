using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void ExchangeSellsOreAndSellsSuppliesAtItsPrices()
	{
		StartLevelOne();
		Wait(1);
		Globals.coins = 0;
		Globals.iron = Globals.coper = Globals.silver = Globals.gold = 1;
		scene.exchange.SetActive(true);
		Wait(2.1);
		Craft craft = scene.exchange.GetComponent<Craft>();
		Assert.True(craft.selPanel.activeSelf);
		Assert.False(craft.buyPanel.activeSelf);
		int[] prices = { 4, 10, 21, 39 };
		string[] sells = { "SellIron", "SellCopper", "SellSilver", "SellGold" };
		int coins = 0;
		for (int i = 0; i < 4; i++)
		{
			Do("press " + sells[i]);
			coins += prices[i];
			Assert.Equal(coins, Globals.coins);
		}
		Assert.False(craft.selPanel.activeSelf);
		NotShown("SellIron");
		Assert.Equal(0, Globals.iron);
		Assert.True(craft.lB3Btn.activeSelf);
		Do("press BuyPick");
		Do("press BuyLunchBox1");
		Do("press BuyLunchBox2");
		Assert.Equal(74 - 5 - 11 - 25, Globals.coins);
		Assert.Equal(new[] { 3, 1 + 3 }, new[] { Globals.pick, Globals.food });
		Assert.Equal("3", scene.main.GetComponent<MainPanel>().picksTxt.text);
		Assert.True(craft.lB2Btn.activeSelf);
		Assert.False(craft.lB3Btn.activeSelf);
		Do("press ExchangeClose");
		Assert.False(scene.exchange.activeSelf);
		Assert.True(scene.mainMenu.activeSelf);
	}

	[Fact]
	public void AdRewardComesFromActiveGoalsAndTheCrateRewardsWithOrWithoutAnAd()
	{
		StartLevelOne();
		Globals.showAdd = true;
		Wait(1.1);
		Do("press AdButton");
		Assert.Equal(12, Globals.G3Int);
		Assert.False(scene.adButton.activeSelf);
		Assert.Equal("You get 12 gold coins", scene.instructionText.GetComponent<TypeWritter>().TypeText);
		Globals.G3Bool = false;
		scene.adButton.SetActive(true);
		Do("press AdButton");
		Assert.Equal(3, Globals.pick);

		scene.freeCrate.SetActive(true);
		Globals.G4Bool = true;
		Do("press FreeCrate");
		Assert.Equal(new[] { 111 + 5, 4, 1 + 3, 1 }, new[] { Globals.coins, Globals.pick, Globals.food, Globals.G4Int });
		Assert.Equal("You get 5 coins, 1 pick, 1 large lunchbox and 1 iron mineral.", scene.instructionText.GetComponent<TypeWritter>().TypeText);
		Assert.True(scene.newReplay.activeSelf);
		NotShown("FreeCrate");
		Assert.Equal(116, Globals.coins);

		Dispose();
		System.IO.Directory.CreateDirectory(folder);
		Build();
		UnityEngine.Advertisements.Advertisement.isSupported = false;
		StartLevelOne();
		Wait(1);
		scene.freeCrate.SetActive(true);
		Do("press FreeCrate");
		Assert.Equal(new[] { 111 + 29, 3 }, new[] { Globals.coins, Globals.pick });
		Assert.False(scene.freeCrate.activeSelf);
	}
}
