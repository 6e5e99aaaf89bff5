// Stand-ins for Unity's PlayerPrefs (kept in one text file) and Social (a plain sign-in and
// leaderboard service: sign-in succeeds, a report succeeds unless the host is offline; both are
// logged).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Keys and values live in one file, one "key<TAB>value" a line. Its path comes from
	/// PLAYERPREFS_PATH, else a file under the user's home; the host may set Path.
	/// </summary>
	public static class PlayerPrefs {
		private static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
			?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "playerprefs.txt");
		private static Dictionary<string, string> values;

		public static string Path {
			get { return path; }
			set { path = value; values = null; }
		}

		public static int GetInt(string key, int defaultValue) {
			string text;
			return Values.TryGetValue(key, out text) ? int.Parse(text) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue) {
			string text;
			return Values.TryGetValue(key, out text) ? text : defaultValue;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static void Save() {
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static void DeleteAll() {
			Values.Clear();
		}

		private static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path)) {
							string[] parts = line.Split('\t');
							values[parts[0]] = parts[1];
						}
				}
				return values;
			}
		}
	}

	public class LocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			Debug.Log("signed in");
			callback(true);
		}
	}

	public static class Social {
		public static LocalUser localUser { get; internal set; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Debug.Log((Engine.Offline ? "score report failed: " : "score reported: ") + score + " to " + board);
			callback(!Engine.Offline);
		}

		public static void ShowLeaderboardUI() {
			Debug.Log("leaderboard shown");
		}
	}
}
