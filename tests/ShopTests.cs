/*
 * Buys a magnet upgrade and checks that coins, price and bar follow. A second buy, short of coins,
 * opens the coin panel instead.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void Shop_UpgradeTakesThePriceAndShortOfCoinsOpensGetCoins()
	{
		Play.Start("UnicornGame");
		Play.Do("click ClickManager ShopBtnMainMenuClick");
		Assert.Equal("1000", Play.Label("TotalCoins"));
		Assert.Equal("500", Play.Label("MagnetPrice"));

		Play.Do("click PowerUpsHud MagnetUpgradebtnClick");
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("500", Play.Label("TotalCoins"));
		Assert.Equal("1000", Play.Label("MagnetPrice"));
		Assert.Equal(0.16f, Play.Get<UISlider>("MagnetBar").sliderValue);

		// 500 coins cannot pay the 1000 price, so the level stays 1.
		Play.Do("click PowerUpsHud MagnetUpgradebtnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("MagnetLevel"));
		Assert.True(Play.Active("GetCoinsHud"));
		Play.Do("click ClickManager getcoinsClick");
		Assert.True(Play.Active("InAppPurchaseHud"));
		Assert.False(Play.Active("PowerUpsHud"));
		Play.Do("key escape");
		Assert.True(Play.Active("MainMenuHud"));
		Assert.False(Play.Active("InAppPurchaseHud"));
	}
}
