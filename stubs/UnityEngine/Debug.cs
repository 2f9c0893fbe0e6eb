// Stand-in for Unity's Debug: log lines go to the console.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { EngineHost.Write("Warning: " + message); }
		public static void LogError(object message) { EngineHost.Write("Error: " + message); }
	}
}
