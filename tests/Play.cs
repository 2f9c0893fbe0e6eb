using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as host/ does, from empty PlayerPrefs, and plays it with the host's commands.
static class Play
{
	public static void Start(string scene)
	{
		EngineHost.output = null;
		EngineHost.Reset();
		EngineHost.Seed(7);
		Program.RegisterScenes();
		EngineHost.LoadScene(scene);
		EngineHost.Step(Program.FrameTime);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Label(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}
}
