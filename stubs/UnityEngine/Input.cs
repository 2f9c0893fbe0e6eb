// Stand-in for Unity's Input: tilt, keys and the mouse as the host sets them for the coming frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly Queue<Action> frames = new Queue<Action>();
		private static readonly HashSet<string> keysDown = new HashSet<string>();
		private static bool mouseDown, mouseUp, mouseHeld;

		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		internal static void Key(string name) { frames.Enqueue(() => keysDown.Add(name.ToLowerInvariant())); }

		internal static void Mouse(Vector3 down, Vector3 up)
		{
			frames.Enqueue(() => { mousePosition = down; mouseDown = mouseHeld = true; });
			frames.Enqueue(() => { mousePosition = up; mouseUp = true; mouseHeld = false; });
		}

		internal static void BeginFrame()
		{
			if (frames.Count > 0)
				frames.Dequeue()();
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = mouseUp = false;
		}
	}
}
