/*
 * Drives the game from a text script. Main points player prefs at a file, registers the four scene
 * builders, loads the first scene and passes each line of standard input to Run until input ends
 * or the host's quit flag is set. Run echoes each command and turns it into host input, such as
 * taps, swipes, keys, tilts, GUI presses or SendMessage calls, and mostly advances the engine by
 * whole frames of FrameTime. Show prints the live state, finding objects by name each time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine host's part. It registers the scenes, loads Splash (or the scene its
/// first argument names) and plays the game from the commands typed on standard input, one a line.
/// </summary>
public static class Program
{
	/// <summary>
	/// One frame at 30 frames a second, about 0.0333 s; commands step the engine by this, and tap
	/// and swipe run two of them.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		EngineHost.UsePlayerPrefs(Environment.GetEnvironmentVariable("UNICORN_PREFS") ?? "unicorn.prefs");
		RegisterScenes();
		EngineHost.LoadScene(args.Length > 0 ? args[0] : "Splash");
		string line;
		// The quit flag is tested before each read, so once it is set no further line is consumed;
		// ReadLine returning null at end of input also ends the loop.
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
			Run(line.Trim());
	}

	public static void RegisterScenes()
	{
		EngineHost.RegisterScene("Splash", SplashScene.Build);
		EngineHost.RegisterScene("ControlsSelection", ControlsSelectionScene.Build);
		EngineHost.RegisterScene("UnicornGame", UnicornGameScene.Build);
		EngineHost.RegisterScene("Examples", ExamplesScene.Build);
	}

	public static void Run(string line)
	{
		// Blank lines and lines starting with # are dropped before the echo, so scripts can hold
		// comments.
		if (line.Length == 0 || line.StartsWith("#"))
			return;
		Console.WriteLine("> " + line);
		// At most four words: a count of 4 leaves the rest of the line in the last word, so "click
		// Form SetName Ann Lee" gives words[3] = "Ann Lee".
		string[] words = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
		case "wait":
			EngineHost.Run(float.Parse(argument, CultureInfo.InvariantCulture), FrameTime);
			break;
		case "tilt":
			EngineHost.Tilt(float.Parse(argument, CultureInfo.InvariantCulture));
			break;
		case "tap":
			EngineHost.Mouse(new Vector3(640, 360, 0), new Vector3(640, 360, 0));
			EngineHost.Run(2 * FrameTime, FrameTime);
			break;
		case "swipe":
			EngineHost.Mouse(new Vector3(640, 200, 0), new Vector3(640, 500, 0));
			EngineHost.Run(2 * FrameTime, FrameTime);
			break;
		case "key":
			EngineHost.Key(argument);
			EngineHost.Step(FrameTime);
			break;
		case "click":
			Click(argument, words.Length > 2 ? words[2] : null, words.Length > 3 ? words[3] : null);
			break;
		case "type":
			GameObject input = Find(argument);
			if (input != null)
				input.GetComponent<UILabel>().text = line.Substring(line.IndexOf(argument, words[0].Length) + argument.Length).Trim();
			break;
		case "gui":
			EngineHost.PressGuiButton(line.Substring(words[0].Length).Trim());
			EngineHost.Step(FrameTime);
			break;
		case "pause":
		case "resume":
			EngineHost.ApplicationPause(words[0] == "pause");
			EngineHost.Step(FrameTime);
			break;
		case "offline":
		case "online":
			EngineHost.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			break;
		case "quit":
			Application.Quit();
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	static GameObject Find(string name)
	{
		// GameObject.Find only returns active objects, so an object under an inactive parent
		// counts as missing here.
		GameObject go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("no active object named " + name);
		return go;
	}

	// A button: SendMessage to the named object, then one frame.
	static void Click(string objectName, string method, string value)
	{
		GameObject target = Find(objectName);
		if (target == null || method == null)
			return;
		int number;
		// A value that parses as an int is sent as an int, anything else as a string: "3" sends 3,
		// while "3.5" and "Ann" go as text. The frame step runs only when a message was sent.
		if (value == null)
			target.SendMessage(method);
		else if (int.TryParse(value, out number))
			target.SendMessage(method, number);
		else
			target.SendMessage(method, value);
		EngineHost.Step(FrameTime);
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName + ", controls: " + ControlType.CurrentControl + ", time scale: " + Time.timeScale);
		GameObject gameManager = GameObject.Find("GameManager");
		GameObject player = GameObject.Find("MainPlayer");
		if (gameManager != null && player != null)
		{
			MainScript main = gameManager.GetComponent<MainScript>();
			ScoreManager score = gameManager.GetComponent<ScoreManager>();
			MovementScript movement = player.GetComponent<MovementScript>();
			Console.WriteLine("game: " + main.gameState + ", player: " + main.playerState + ", score: " + score.GetFinalScores() + ", pieces asked: " + main.noOfPlatformsCreated);
			Console.WriteLine("horse: position " + player.transform.position + ", speed " + movement.speed);
		}
		if (LoadingScreen.Instance != null)
			Console.WriteLine("loading screen: " + (LoadingScreen.Instance.transform.FindChild("Screen").gameObject.activeSelf ? "shown" : "hidden") + ", progress " + LoadingScreen.Instance.Progress);
		FakeAd fakeAd = UnityEngine.Object.FindObjectOfType<FakeAd>();
		if (fakeAd != null)
			Console.WriteLine("fake ad canvas: " + (fakeAd.AdCanvas.activeSelf ? "shown" : "hidden"));
		InvEquipment equipment = UnityEngine.Object.FindObjectOfType<InvEquipment>();
		if (equipment != null && equipment.equippedItems != null)
			foreach (InvGameItem item in equipment.equippedItems)
				if (item != null)
					Console.WriteLine("equipped: " + item.baseItem.name + ", level " + item.itemLevel);
		GameObject ui = GameObject.Find("UI Root");
		if (ui != null)
		{
			List<string> screens = new List<string>();
			for (int i = 0; i < ui.transform.childCount; i++)
				if (ui.transform.GetChild(i).gameObject.activeSelf)
					screens.Add(ui.transform.GetChild(i).name);
			Console.WriteLine("screens: " + string.Join(", ", screens));
			ShowLabels(ui.transform, string.Empty);
		}
		Console.WriteLine("prefs: " + string.Join(", ", EngineHost.PlayerPrefsEntries()));
	}

	/// <summary>
	/// Walks active children depth first, building paths like "GamePlayHud/MultiplierLabel"; an
	/// inactive child hides its whole subtree, and empty labels and texts are skipped.
	/// </summary>
	static void ShowLabels(Transform parent, string path)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			string name = path + child.name;
			UILabel label = child.GetComponent<UILabel>();
			UnityEngine.UI.Text text = child.GetComponent<UnityEngine.UI.Text>();
			if (label != null && label.text.Length > 0)
				Console.WriteLine("  " + name + ": " + label.text + (label.color == Color.yellow ? " (yellow)" : string.Empty));
			if (text != null && text.text.Length > 0)
				Console.WriteLine("  " + name + ": " + text.text);
			ShowLabels(child, name + "/");
		}
	}
}
