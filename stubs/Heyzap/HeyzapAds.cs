// Stand-in for the Heyzap ad SDK's HeyzapAds: start, the network listener and the debug-log and
// expensive-work switches, which keep their state.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		internal static Action<string, string> networkListener;
		public static string publisherId;
		public static bool debugLogs, thirdPartyDebugLogs, expensiveWorkPaused, testSuiteShown;

		// The stand-in has one network, which reports its start through the network listener.
		public static void Start(string publisherId, int options)
		{
			HeyzapAds.publisherId = publisherId;
			if (networkListener != null)
				networkListener("heyzap", "initialized");
		}
		public static void SetNetworkCallbackListener(Action<string, string> listener) { networkListener = listener; }
		public static void ShowMediationTestSuite() { testSuiteShown = true; }
		public static void ShowDebugLogs() { debugLogs = true; }
		public static void HideDebugLogs() { debugLogs = false; }
		public static void ShowThirdPartyDebugLogs() { thirdPartyDebugLogs = true; }
		public static void HideThirdPartyDebugLogs() { thirdPartyDebugLogs = false; }
		public static void PauseExpensiveWork() { expensiveWorkPaused = true; }
		public static void ResumeExpensiveWork() { expensiveWorkPaused = false; }
	}
}
