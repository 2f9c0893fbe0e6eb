/*
 * Walks through the splash, the control choice and the loading screen into the game. It then
 * checks the main menu's coins, sound state, back key and buttons, and the rate dialog's Later
 * choice.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartUpFlow_SplashThenControlsThenGameThroughTheLoadingScreen()
	{
		List<Controls> changes = new List<Controls>();
		System.Action<Controls> listener = c => changes.Add(c);
		Play.Start("Splash", () => { PlayerPrefs.SetInt("IsRestart", 1); PlayerPrefs.SetInt("HomeBtmClickCount", 4); });
		ControlType.OnControlsChanged += listener;
		// The splash zeroes IsRestart and HomeBtmClickCount, which were set to 1 and 4 before the
		// start.
		Assert.Equal(0, PlayerPrefs.GetInt("IsRestart"));
		Assert.Equal(0, PlayerPrefs.GetInt("HomeBtmClickCount"));
		// The splash holds for about two seconds: it still shows at 1.9 and is gone by 2.1.
		Play.Do("wait 1.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Play.Do("wait 0.2", "click ControlsSelection ButtonControls");
		ControlType.OnControlsChanged -= listener;
		Assert.Equal("ControlsSelection", Application.loadedLevelName);
		// The listener gets two events, Touch and then the Button choice, and Button stays current
		// into the game.
		Assert.Equal(new[] { Controls.Touch, Controls.Button }, changes);

		Play.Do("click LoadingScreen LoadSceneAndShowLoadingScreen UnicornGame", "wait 0.1");
		Assert.True(Play.Active("Screen"));
		Play.Do("wait 3");
		Assert.Equal("UnicornGame", Application.loadedLevelName);
		// The loading screen shows during the load and hides once its progress reaches 100.
		Assert.Equal(100f, LoadingScreen.Instance.Progress);
		Assert.False(Play.Active("Screen"));
		Assert.Equal(Controls.Button, ControlType.CurrentControl);
	}

	[Fact]
	public void MainMenu_FirstCoinsSoundStateBackKeyAndButtons()
	{
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("Sound", 1));
		// A first start gives 1000 coins. Sound 1 shows the mute button and the MUTE_PAUSE sprite.
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.True(Play.Active("MuteButton"));
		Assert.Equal("MUTE_PAUSE", Object.FindObjectOfType<ClickManager>().soundSpriteGamePause.spriteName);
		PlayerPrefs.SetInt("Coins", 30);
		Play.Do("click ClickManager HomeBtnClickShop", "wait 0.1");
		Assert.Equal(30, PlayerPrefs.GetInt("Coins"));

		// The back key quits, but every third press shows the rate dialog until rate was clicked.
		Play.Do("key escape");
		Assert.True(EngineHost.quitRequested);
		Play.Do("key escape", "key escape");
		Assert.True(Play.Active("RateThisAppHud"));
		Play.Do("click MainMenuHud RateThisAppButtonClick", "key escape", "key escape");
		Assert.False(Play.Active("RateThisAppHud"));
		// After rate is clicked, the sixth press, a multiple of three, shows no dialog.
		Play.Do("key escape");
		Assert.False(Play.Active("RateThisAppHud"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateButtonClick"));

		EngineHost.log.Clear();
		Play.Do("click ClickManager RateThisBtnMainMenuClick", "click ClickManager MoreGamesBtnMainMenuClick");
		// Rate and more-games each open their page through OpenURL, which the test reads back from
		// the log.
		Assert.True(Play.Logged("OpenURL(https://play.google.com/store/apps/details?id=com.example.unicornrunner"));
		Assert.True(Play.Logged("OpenURL(https://play.google.com/store/apps/developer"));
		foreach (string[] button in new[] { new[] { "ShopBtnMainMenuClick", "PowerUpsHud" }, new[] { "MissionBtnMainMenuClick", "MissionHud" },
			new[] { "HighscoreBtnMainMenuClick", "HighscoreHud" }, new[] { "GPGSBtnMainMenuClick", "GoogleGameServicesHud" } })
		{
			// Each menu button, clicked from home, opens its panel and hides the main menu.
			Play.Do("click ClickManager HomeBtnClickShop", "wait 0.1", "click ClickManager " + button[0]);
			Assert.True(Play.Active(button[1]));
			Assert.False(Play.Active("MainMenuHud"));
		}
	}

	[Fact]
	public void MainMenu_LaterCountsAPressSoTheNextIsNotTheThird()
	{
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("RateAppDialog", 2));
		Play.Do("key escape");
		Assert.True(Play.Active("RateThisAppHud"));
		EngineHost.quitRequested = false;
		Play.Do("click MainMenuHud LaterButtonClick");
		Assert.True(EngineHost.quitRequested);
		// The stored 2 plus this press makes 3, a third press. Later adds one more, giving 4, and
		// still quits.
		Assert.Equal(4, PlayerPrefs.GetInt("RateAppDialog"));
	}
}
