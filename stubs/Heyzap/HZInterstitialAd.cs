// Stand-in for the Heyzap ad SDK's interstitial ads.
using System;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		private static readonly AdStore ads = new AdStore(false);

		public static void SetDisplayListener(Action<string, string> listener) { ads.listener = listener; }
		/// <summary>
		/// Ready at once here; Heyzap's SDK fetches the ad first.
		/// </summary>
		public static void Fetch() { ads.Fetch(AdStore.DefaultTag); }
		public static void Fetch(string tag) { ads.Fetch(tag); }
		public static bool IsAvailable() { return ads.IsAvailable(AdStore.DefaultTag); }
		public static bool IsAvailable(string tag) { return ads.IsAvailable(tag); }
		public static void Show() { ads.Show(AdStore.DefaultTag); }
		public static void ShowWithOptions(HZShowOptions options) { ads.Show(options.Tag); }
	}
}
