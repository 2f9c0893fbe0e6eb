using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The first scene: the splash with SplashScript, and the loading screen that lives on through
/// every later scene.
/// </summary>
public static class SplashScene
{
	public static void Build()
	{
		Obj("Splash").AddComponent<SplashScript>();
		BuildLoadingScreen().AddComponent<ShowAd>();
	}

	// The loading screen's object; the caller adds its ad handler beside it.
	public static GameObject BuildLoadingScreen()
	{
		GameObject root = Obj("LoadingScreen");
		LoadingScreen loadingScreen = root.AddComponent<LoadingScreen>();
		GameObject screen = Obj("Screen", root.transform, false);
		GameObject overlay = Obj("BlackOverlay", screen.transform, false);
		GameObject background = Obj("Background", screen.transform, false);

		ProgressAnimation progress = Obj("ProgressAnimation", screen.transform, false).AddComponent<ProgressAnimation>();
		progress.Image = progress.gameObject.AddComponent<Image>();
		LoopAnimation loop = Obj("LoopAnimation", screen.transform, false).AddComponent<LoopAnimation>();
		loop.Image = loop.gameObject.AddComponent<Image>();
		loop.Duration = 1f;
		StaticLoading still = Obj("StaticLoading", screen.transform, false).AddComponent<StaticLoading>();

		Set(loadingScreen, "_screen", screen);
		Set(loadingScreen, "_backOverlay", overlay);
		Set(loadingScreen, "_background", background);
		Set(loadingScreen, "_giveRandomLoadingAnimation", true);
		Set(loadingScreen, "_animations", new LoadingAnimation[] { progress, loop, still });
		Set(loadingScreen, "_defaultAnimation", progress);
		return root;
	}
}
