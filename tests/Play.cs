using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as host/ does, from empty PlayerPrefs, and plays it with the host's commands.
static class Play
{
	public static void Start(string scene, Action before = null)
	{
		EngineHost.output = null;
		EngineHost.Reset();
		EngineHost.Seed(7);
		Program.RegisterScenes();
		ControlType.CurrentControl = Controls.Touch;
		NGUITools.soundVolume = 1f;
		if (before != null)
			before();
		EngineHost.LoadScene(scene);
		EngineHost.Step(Program.FrameTime);
	}

	// UnicornGame with the run started from the main menu.
	public static void Run(Action before = null)
	{
		Start("UnicornGame", before);
		Do("click ClickManager PlayBtnMainMenuClick");
	}

	// A run with the horse held on the left edge, x -6, out of the way of what the track places.
	public static void RunAside(Action before = null)
	{
		Run(before);
		Do("tilt -1", "wait 0.3");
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

	public static bool Logged(string line)
	{
		return EngineHost.log.Exists(l => l.Contains(line));
	}

	public static MainScript Main { get { return Get<MainScript>("GameManager"); } }
	public static MovementScript Horse { get { return Get<MovementScript>("MainPlayer"); } }
	public static PoolingScript Pools { get { return Get<PoolingScript>("GameManager"); } }

	// Puts a pooled object on the horse's path, dz ahead of it.
	public static GameObject Ahead(GameObject pooled, float dz, float x = -6)
	{
		Vector3 horse = Horse.transform.position;
		pooled.SetActiveRecursively(true);
		pooled.transform.position = new Vector3(x, 0, horse.z + dz);
		return pooled;
	}

	// Carries the horse the given metres ahead and drops it near the bottom, so that the run ends in a
	// fall.
	public static void FallAfter(float metres)
	{
		Horse.transform.position = Horse.transform.position + new Vector3(0, -45, metres);
		Do("wait 3");
	}

	// The last idle object of a pool (the track takes the first ones), else the one of that name.
	public static GameObject Free(GameObject[] pool, string name = null)
	{
		GameObject free = System.Array.FindLast(pool, o => !o.activeSelf && (name == null || o.name == name));
		return free ?? System.Array.Find(pool, o => o.name == name);
	}
}
