// Stand-in for Unity's PlayerPrefs: ints and strings (0 and "" when unset), kept in the file the host
// names, or in memory only.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		internal static string file;

		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static string GetString(string key) { string value; return strings.TryGetValue(key, out value) ? value : string.Empty; }
		public static void SetInt(string key, int value) { ints[key] = value; strings.Remove(key); Save(); }
		public static void SetString(string key, string value) { strings[key] = value; ints.Remove(key); Save(); }

		internal static void Load(string path)
		{
			file = path;
			ints.Clear();
			strings.Clear();
			if (path == null || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split(new[] { '\t' }, 3);
				if (parts.Length < 3)
					continue;
				if (parts[1] == "int")
					ints[parts[0]] = int.Parse(parts[2]);
				else
					strings[parts[0]] = parts[2];
			}
		}

		private static void Save()
		{
			if (file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in ints)
				lines.Add(pair.Key + "\tint\t" + pair.Value);
			foreach (KeyValuePair<string, string> pair in strings)
				lines.Add(pair.Key + "\tstring\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
