// Stand-in for Unity's Time: the frame's delta time and the game time, both scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}
}
