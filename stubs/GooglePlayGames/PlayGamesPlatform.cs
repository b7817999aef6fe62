// Stand-in for Google Play Games (sign-in, leaderboards, achievements): there is no sign-in here, so
// Authenticate answers false and there is no player name; what the game reports or asks to show is
// printed.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("PlayGamesPlatform.Authenticate: no sign-in here");
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("PlayGamesPlatform.ReportScore: " + score + " to " + board);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("PlayGamesPlatform.ReportProgress: " + achievementID + " " + progress);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("PlayGamesPlatform.ShowLeaderboardUI: all");
		}

		public void ShowLeaderboardUI(string leaderboardID)
		{
			Console.WriteLine("PlayGamesPlatform.ShowLeaderboardUI: " + leaderboardID);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("PlayGamesPlatform.ShowAchievementsUI");
		}

		public string GetUserDisplayName()
		{
			return string.Empty;
		}
	}
}
