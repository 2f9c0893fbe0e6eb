/*
 * Checks the game's ad layer through its handler singleton. Each test starts a scene with
 * Play.Start, then drives the handler directly or through host commands. It judges the result by
 * the lines containing the debugger prefix that reach EngineHost.log, read through Play.Logged.
 * Clearing the log before an action makes a later Logged check see only that action's lines. The
 * tests cover setup and banner state, null tags, the debugger's event filter and the ShowAd pacing
 * of one ad per three requests.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void Ads_SetUpPreloadedShownWithOrWithoutATagAndTheBannerFollowsItsScreen()
	{
		Play.Start("UnicornGame");
		Assert.Equal("YOUR_PUBLISHER_ID", Heyzap.HeyzapAds.publisherId);
		Assert.True(Play.Logged("HeyzapDebugger - Network : heyzap - Callback : initialized"));
		Assert.False(Heyzap.HeyzapAds.debugLogs);
		HeyzapHandler ads = HeyzapHandler.Instance;
		Assert.True(ads.IsInterstitialAvailable());
		Assert.True(ads.IsRewardedVideoAvailable());
		Assert.True(Heyzap.HZBannerAd.isShowing);
		Assert.Equal("bottom", Heyzap.HZBannerAd.position);

		// Clearing the log here means the Show and Hide lines checked next can only come from this
		// call, not from startup.
		EngineHost.log.Clear();
		ads.ShowInterstitialAd();
		Assert.True(Play.Logged("HeyzapDebugger - InterstitialAd Show with tag default"));
		Assert.True(Play.Logged("HeyzapDebugger - InterstitialAd Hide with tag default"));
		// The shown default interstitial is expected to be used up; only the level tag is
		// preloaded again next.
		Assert.False(ads.IsInterstitialAvailable());
		ads.PreloadInterstitialAd("level");
		Assert.True(ads.IsInterstitialAvailable("level"));
		ads.ShowInterstitialAd("level");
		Assert.True(Play.Logged("HeyzapDebugger - InterstitialAd Show with tag level"));
		ads.ShowRewardedVideoAds();
		Assert.True(Play.Logged("HeyzapDebugger - RewardedVideoAd ResultComplete with tag default"));

		// Starting a run from the main menu is expected to hide the banner that was showing on the
		// menu.
		Play.Do("click ClickManager PlayBtnMainMenuClick");
		Assert.False(Heyzap.HZBannerAd.isShowing);
	}

	[Fact]
	public void Ads_ATagOfNullThrows()
	{
		Play.Start("UnicornGame");
		HeyzapHandler ads = HeyzapHandler.Instance;
		// Each tag-taking call is expected to throw ArgumentNullException on a null tag rather
		// than fall back to the default tag.
		Assert.Throws<ArgumentNullException>(() => ads.ShowInterstitialAd(null));
		Assert.Throws<ArgumentNullException>(() => ads.IsInterstitialAvailable(null));
		Assert.Throws<ArgumentNullException>(() => ads.ShowRewardedVideoAds(null));
		Assert.Throws<ArgumentNullException>(() => ads.IsRewardedVideoAvailable(null));
	}

	[Fact]
	public void AdsDebugger_LogsOnlyTheEventsItsFlagsSelect()
	{
		Play.Start("UnicornGame");
		HeyzapHandler ads = HeyzapHandler.Instance;
		HeyzapDebugger debugger = Play.Get<HeyzapDebugger>("Ads");
		// This mode selects rewarded video, banner and network events, so the interstitial preload
		// below must leave no line while the banner and network events do.
		debugger.SetDebugMode(HeyzapDebugger.DebugMode.RewardedVideo_Banner_Network);
		EngineHost.log.Clear();
		ads.PreloadInterstitialAd();
		ads.ShowBannerAd();
		ads.NetworkCallbackListener("admob", "initialized");
		Assert.False(Play.Logged("HeyzapDebugger - InterstitialAd"));
		Assert.True(Play.Logged("HeyzapDebugger - BannerAd Loaded with tag default"));
		Assert.True(Play.Logged("HeyzapDebugger - Network : admob - Callback : initialized"));

		// Interstitial alone reverses the filter: now the interstitial show is logged and the
		// banner is not.
		debugger.SetDebugMode(HeyzapDebugger.DebugMode.Interstitial);
		EngineHost.log.Clear();
		ads.ShowInterstitialAd();
		ads.ShowBannerAd();
		Assert.True(Play.Logged("HeyzapDebugger - InterstitialAd Show"));
		Assert.False(Play.Logged("HeyzapDebugger - BannerAd"));
	}

	[Fact]
	public void ShowAd_EveryThirdRequestShowsAnAdThroughTheHandler()
	{
		Play.Start("UnicornGame");
		ShowAd showAd = new GameObject("ShowAd").AddComponent<ShowAd>();
		string status = null;
		// The lambda captures what Show reports. The first two requests fall short of the count;
		// only the third shows an ad.
		showAd.Show(s => status = s);
		Assert.Equal("It's not yet time to show an ad.", status);
		showAd.Show(s => status = s);
		// Resetting status before the third request makes the assertion prove that this request
		// reported success, not an earlier one.
		status = null;
		EngineHost.log.Clear();
		showAd.Show(s => status = s);
		Assert.Equal("Ad is showed succesfully", status);
		Assert.True(Play.Logged("InterstitialAd Show"));
		// The next ad's events leave the answered request alone.
		status = null;
		// Three more requests with a no-op callback show one more ad; status staying null proves
		// that ad's events did not reach the callback of the request already answered.
		for (int i = 0; i < 3; i++)
			showAd.Show(s => { });
		Assert.Null(status);

		// Splash has no handler instance, so the loading screen's ShowAd reports no ad and, on its
		// third request, the null-handler status.
		Play.Start("Splash");
		Assert.True(HeyzapHandler.Instance == null);
		Assert.False(LoadingScreen.Instance.GetComponent<ShowAd>().AdAvailable());
		for (int i = 0; i < 3; i++)
			LoadingScreen.Instance.GetComponent<ShowAd>().Show(s => status = s);
		Assert.Equal("Adshandler instance is null", status);
	}
}
