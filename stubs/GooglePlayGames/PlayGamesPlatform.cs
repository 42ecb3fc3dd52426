// Stand-in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform), a sign-in service: nobody is ever signed in here, so sign-in fails and achievements, scores and the achievements screen reach nothing (what the game asks is kept in Calls).
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		public static PlayGamesPlatform Instance { get { return instance; } }
		public static readonly List<string> Calls = new List<string>();
		public static PlayGamesPlatform Activate() { return instance; }
		public bool IsAuthenticated() { Calls.Add("IsAuthenticated"); return false; }
		public void Authenticate(Action<bool> callback) { Calls.Add("Authenticate"); callback(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Calls.Add("ReportProgress(" + achievementID + ")"); callback(false); }
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { Calls.Add("IncrementAchievement(" + achievementID + ")"); callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { Calls.Add("ReportScore(" + board + ")"); callback(false); }
		public void ShowAchievementsUI() { Calls.Add("ShowAchievementsUI"); }
	}
}
