// Plain stand-in for the Google Play Games service: signs the local player in (refused when PLAY_GAMES_OFFLINE is 1),
// keeps the best reported score per leaderboard id in memory and prints a board when asked to show it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		Dictionary<string, long> boards = new Dictionary<string, long>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser { get { return this; } }

		// Makes the platform Social.Active; an active one keeps its player and scores.
		public static void Activate () {
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
		}

		public void Authenticate (System.Action<bool> callback) {
			authenticated = System.Environment.GetEnvironmentVariable("PLAY_GAMES_OFFLINE") != "1";
			callback(authenticated);
		}

		public void ReportScore (long score, string board, System.Action<bool> callback) {
			if (authenticated && (!boards.ContainsKey(board) || boards[board] < score)) boards[board] = score;
			callback(authenticated);
		}

		public void ShowLeaderboardUI () {
			foreach (string board in boards.Keys) ShowLeaderboardUI(board);
		}

		public void ShowLeaderboardUI (string board) {
			Debug.Log("leaderboard " + board + ": " + (boards.ContainsKey(board) ? boards[board].ToString() : "no scores"));
		}

		public void ShowAchievementsUI () {
			Debug.Log("no achievements");
		}
	}
}
