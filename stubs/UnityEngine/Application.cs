// Stand-in for Unity's Application: scene loads through the builders the host registered (at the end
// of the frame), the device's URL and quit calls, and the network state.
namespace UnityEngine
{
	public static class Application
	{
		internal static string pendingLevel;
		internal static bool pendingAdditive;

		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static int levelCount { get { return Engine.sceneNames.Count; } }
		public static NetworkReachability internetReachability { get { return EngineHost.internetReachability; } }

		public static void LoadLevel(string name) { pendingLevel = name; pendingAdditive = false; }
		public static void LoadLevel(int index) { LoadLevel(Name(index)); }
		public static void LoadLevelAdditive(string name) { pendingLevel = name; pendingAdditive = true; }
		public static void LoadLevelAdditive(int index) { LoadLevelAdditive(Name(index)); }

		public static AsyncOperation LoadLevelAsync(string name) { return Async(name, false); }
		public static AsyncOperation LoadLevelAsync(int index) { return Async(Name(index), false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Async(name, true); }
		public static AsyncOperation LoadLevelAdditiveAsync(int index) { return Async(Name(index), true); }

		private static string Name(int index)
		{
			// Out-of-range indexes become "#" plus the index; Unity logs an error instead.
			return index >= 0 && index < Engine.sceneNames.Count ? Engine.sceneNames[index] : "#" + index;
		}

		private static AsyncOperation Async(string name, bool additive)
		{
			AsyncOperation operation = new AsyncOperation { level = name, additive = additive };
			Engine.loads.Add(operation);
			return operation;
		}

		/// <summary>
		/// Only logs the call; Unity opens the address in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.Device("Application.OpenURL(" + url + ")"); }

		public static void Quit()
		{
			EngineHost.Device("Application.Quit()");
			Engine.Broadcast("OnApplicationQuit");
			EngineHost.quitRequested = true;
		}
	}
}
