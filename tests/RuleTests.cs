/*
 * Checks the track builder's choice and spacing of the next piece, the power-up bar, and the shop
 * at the top boost level. Lay builds one piece and reads the private lastPlatform field by
 * reflection, so it returns the piece just laid. EndOf gives the z of that piece's EndPoint, and
 * the gap to the next piece is measured from there.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	static GameObject Lay(CreateScript create)
	{
		create.CreatePltforms();
		return (GameObject)typeof(CreateScript).GetField("lastPlatform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(create);
	}

	static float EndOf(GameObject piece)
	{
		return piece.transform.FindChild("EndPoint").position.z;
	}

	[Fact]
	public void Track_FollowUpRulesAfterPieces1246AndEvery18th()
	{
		Play.Start("UnicornGame");
		CreateScript create = Play.Main.GetComponent<CreateScript>();
		// Piece 1 leads to 3. After 3, the next piece starts 40 past the end point and the index
		// returns to 0.
		create.platformIdx = 1;
		GameObject before = Lay(create);
		Assert.Equal(3, create.platformIdx);
		GameObject after = Lay(create);
		Assert.Equal("Piece3", after.name);
		Assert.Equal(EndOf(before) + 40f, after.transform.position.z);
		Assert.Equal(0, create.platformIdx);

		create.platformIdx = 2;
		before = Lay(create);
		// After piece 2 the next piece starts 100 past the end point.
		Assert.Equal(EndOf(before) + 100f, Lay(create).transform.position.z);

		create.platformIdx = 4;
		int broken = 0;
		// Piece 4 repeats while the index stays 4, and the run must end within 40 lays.
		while (create.platformIdx == 4)
		{
			Assert.Equal("Piece4", Lay(create).name);
			broken++;
		}
		Assert.Equal(0, create.platformIdx);
		Assert.True(broken < 40);

		for (int i = 0; i < 10; i++)
		{
			create.platformIdx = 6;
			before = Lay(create);
			Assert.Contains(create.platformIdx, new[] { 0, 7 });
			// After piece 6 the index is 0 or 7, and the next piece joins with no gap.
			Assert.Equal(EndOf(before), Lay(create).transform.position.z);
		}

		Play.Main.tutEnabled = false;
		// With 18 pieces made and the tutorial off, index 0 moves to 2, 4, 5, 6 or 8. With the
		// tutorial on, it stays 0.
		Play.Main.noOfPlatformsCreated = 18;
		for (int i = 0; i < 10; i++)
		{
			create.platformIdx = 0;
			Lay(create);
			Assert.Contains(create.platformIdx, new[] { 2, 4, 5, 6, 8 });
		}
		Play.Main.tutEnabled = true;
		create.platformIdx = 0;
		Lay(create);
		Assert.Equal(0, create.platformIdx);
	}

	[Fact]
	public void PowerUpBar_DrainsInTenthsAndShowsTheStatesSprite()
	{
		Play.Run();
		ClickManager click = Object.FindObjectOfType<ClickManager>();
		UISlider bar = click.progressBar.GetComponent<UISlider>();
		Play.Main.playerState = PlayerState.Magnet;
		click.ShowPowerupBar(5);
		Assert.Equal("MAGNET", click.powerUpImage.spriteName);
		// The values fit a drop of 1/(5 × 10) = 0.02 per tenth of a second: 0.98 at once, then
		// 0.78 a second later.
		Assert.Equal(0.98f, bar.sliderValue, 3);
		Play.Do("wait 1");
		Assert.Equal(0.78f, bar.sliderValue, 2);
		Play.Main.playerState = PlayerState.Shield;
		click.ShowPowerupBar(5);
		Assert.Equal("MAGNET", click.powerUpImage.spriteName);
		Play.Main.playerState = PlayerState.Ordinary;
		click.ShowPowerupBar(5);
		Assert.Equal("SHIELD", click.powerUpImage.spriteName);
		Play.Do("wait 5.1");
		Assert.False(click.powerupPanel.activeSelf);
	}

	[Fact]
	public void Shop_AtLevelSixThePriceHidesTheBarIsFullAndNothingIsSold()
	{
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("BoostLevel", 6));
		Play.Do("click ClickManager ShopBtnMainMenuClick");
		Assert.Equal(string.Empty, Play.Label("BoostPrice"));
		Assert.False(Play.Active("BoostCoin"));
		Assert.Equal(1f, Play.Get<UISlider>("BoostBar").sliderValue);
		Assert.Equal(0.0f, Play.Get<UISlider>("ShieldBar").sliderValue);
		Play.Do("click PowerUpsHud BoostUpgradebtnClick");
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(6, PlayerPrefs.GetInt("BoostLevel"));
		Assert.False(Play.Active("GetCoinsHud"));

		Play.Do("key escape");
		Assert.Equal("UnicornGame", Application.loadedLevelName);
		Play.Do("wait 0.1");
		Assert.True(Play.Active("MainMenuHud"));
	}
}
