// Stand-in for the Heyzap ad SDK's banner: showing it reports "banner-loaded".
using System;

namespace Heyzap
{
	public static class HZBannerAd
	{
		private static Action<string, string> listener;
		public static bool isShowing;
		public static string position;

		public static void SetDisplayListener(Action<string, string> displayListener) { listener = displayListener; }

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			isShowing = true;
			position = options.Position;
			// Fires at once, unlike Heyzap's SDK, which loads the banner first.
			if (listener != null)
				listener("banner-loaded", options.Tag);
		}

		public static void Hide() { isShowing = false; }
		public static void Destroy() { isShowing = false; }
	}
}
