/*
 * Checks the loading-screen singleton: a real scene load by index with its progress and overlay, a
 * fake load of random length, the example scene's two IMGUI buttons, and the fake ad that acts as
 * the ad handler. Each test starts a scene, advances time with wait commands and samples Progress,
 * active objects and the log in between. Each wait is sized to land inside or after a phase.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingScreen_LoadsByIndexWithProgressAndDrivesItsAnimations()
	{
		Play.Start("Splash");
		LoadingScreen screen = LoadingScreen.Instance;
		// Index 2 is expected to load UnicornGame; 0.07 s in, the load is midway, so Progress lies
		// strictly inside 1 to 99.
		screen.LoadSceneAndShowLoadingScreen(2);
		Play.Do("wait 0.07");
		Assert.True(Play.Active("Screen"));
		Assert.True(Play.Active("BlackOverlay"));
		Assert.InRange(screen.Progress, 1f, 99f);
		Play.Do("wait 0.2");
		Assert.Equal("UnicornGame", Application.loadedLevelName);
		Assert.Equal(100f, screen.Progress);
		// Once loaded, Progress is 100 and the background is gone while the screen stays; the
		// screen hides within the next 2.5 s.
		Assert.False(Play.Active("Background"));
		Play.Do("wait 2.5");
		Assert.False(Play.Active("Screen"));

		// On the game's screens: the menu hides the loading screen, the store fakes a load that asks for an ad.
		Play.Do("click ClickManager StoreBtnClick", "wait 0.5");
		Assert.True(Play.Active("Screen"));
		// The store's fake load is sampled half a second in, when progress should sit near its
		// middle, 40 to 60.
		Assert.InRange(screen.Progress, 40f, 60f);
		Image progress = GameObject.Find("Screen").GetComponentInChildren<LoadingAnimation>().GetComponent<Image>();
		Assert.True(progress.fillAmount > 0f);
		Play.Do("wait 1");
		Assert.True(Play.Logged("Counter : 2"));
		Play.Do("click ClickManager HomeBtnClickShop", "wait 0.1");
		Assert.False(Play.Active("Screen"));

		// Splash again: its loading screen gives way to the first one.
		Play.Do("click LoadingScreen LoadSceneAndShowLoadingScreen Splash", "wait 0.3");
		Assert.Equal("Splash", Application.loadedLevelName);
		// Same reference, not merely a non-null one: the Splash scene's copy must not replace the
		// first instance.
		Assert.Same(screen, LoadingScreen.Instance);
	}

	[Fact]
	public void LoadingScreen_AFakeLoadLastsAtLeastASecondAndRandomisesWithin15()
	{
		Play.Start("Splash");
		LoadingScreen screen = LoadingScreen.Instance;
		// A 0.2 s fake load still lasts about a second: at 0.9 s Progress is 85 to 95, and by 1.1
		// s it is 100.
		screen.ShowFakeLoadingScreen(0.2f);
		Play.Do("wait 0.9");
		Assert.InRange(screen.Progress, 85f, 95f);
		Play.Do("wait 0.2");
		Assert.Equal(100f, screen.Progress);

		float longest = 0f;
		// Twenty fake loads of 0.5 s, with the third argument true, are timed in 0.1 s steps
		// capped at 5 s; the longest must fall between 1.6 and 3.1 s, and the 2 s wait lets each
		// one hide before the next.
		for (int i = 0; i < 20; i++)
		{
			screen.ShowFakeLoadingScreen(0.5f, false, true);
			float seconds = 0f;
			while (screen.Progress < 100f && seconds < 5f)
			{
				Play.Do("wait 0.1");
				seconds += 0.1f;
			}
			longest = System.Math.Max(seconds, longest);
			Play.Do("wait 2");
		}
		Assert.InRange(longest, 1.6f, 3.1f);
	}

	[Fact]
	public void TestLoadingScreen_ItsTwoGuiButtonsFakeAndLoadWithFakeAdAsTheAdHandler()
	{
		Play.Start("Examples");
		TestLoadingScreen test = Play.Get<TestLoadingScreen>("TestLoadingScreen");
		FakeAd fakeAd = LoadingScreen.Instance.GetComponent<FakeAd>();
		EngineHost.log.Clear();
		// The Fake Loading button is sampled at 1 s, near mid-progress; 4.5 s in, it must have
		// finished without showing the fake ad or leaving the overlay on.
		Play.Do("gui Fake Loading", "wait 1");
		Assert.True(Play.Active("Screen"));
		Assert.InRange(test.Progress, 40f, 60f);
		Play.Do("wait 3.5");
		Assert.False(fakeAd.AdCanvas.activeSelf);
		Assert.False(Play.Logged("LoadingScreen - ShowAd - Begin"));
		Assert.False(LoadingScreen.Instance.transform.FindChild("Screen").FindChild("BlackOverlay").gameObject.activeSelf);
		EngineHost.log.Clear();
		// Load Level loads UnicornGame and then asks for an ad; the fake ad either shows its
		// canvas or logs its error status.
		Play.Do("gui Load Level", "wait 0.5");
		Assert.Equal("UnicornGame", Application.loadedLevelName);
		Assert.Equal(100f, LoadingScreen.Instance.Progress);
		Assert.True(Play.Logged("LoadingScreen - ShowAd - Is not showing ad, so show"));
		Assert.True(fakeAd.AdCanvas.activeSelf || Play.Logged("Ad status : Ad has error try again later"));
	}

	[Fact]
	public void FakeAd_CallsBackAfterOneToThreeSecondsWithItsCanvasShown()
	{
		Play.Start("Examples");
		FakeAd fakeAd = LoadingScreen.Instance.GetComponent<FakeAd>();
		int answers = 0, errors = 0;
		// An immediate status means an error answer; otherwise the canvas shows, and the success
		// status arrives after 0.9 s and within 3.1 s, after which the canvas hides.
		for (int i = 0; i < 20; i++)
		{
			string status = null;
			fakeAd.Show(s => status = s);
			if (status != null)
			{
				errors++;
				continue;
			}
			Assert.True(fakeAd.AdCanvas.activeSelf);
			Play.Do("wait 0.9");
			Assert.Null(status);
			Play.Do("wait 2.2");
			Assert.Equal("Ad is showed succesfully", status);
			Assert.False(fakeAd.AdCanvas.activeSelf);
			answers++;
		}
		// Both outcomes must occur among the twenty tries, with successes outnumbering errors.
		Assert.True(answers > errors && errors > 0);
	}
}
