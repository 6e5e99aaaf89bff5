// Stand-in for the Google Play Games plug-in: activating the platform only logs; sign-in and
// leaderboards go through the Social stand-in.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public void SetDefaultLeaderboardForUI(string leaderboardId) {
			Debug.Log("default leaderboard: " + leaderboardId);
		}

		public static void Activate() {
			Debug.Log("Play Games activated");
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	/// <summary>
	/// Named only by the first commit's delegates.
	/// </summary>
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
