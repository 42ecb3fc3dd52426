// Stand-in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform), a sign-in service: nobody is ever signed in here, so sign-in fails and achievements, scores and the achievements screen reach nothing.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		public static PlayGamesPlatform Instance { get { return instance; } }
		public static PlayGamesPlatform Activate() { return instance; }
		public bool IsAuthenticated() { return false; }
		public void Authenticate(Action<bool> callback) { callback(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		public void ShowAchievementsUI() { }
	}
}
