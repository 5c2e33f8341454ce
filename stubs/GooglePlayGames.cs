// Stand-in for the Google Play Games plug-in: no sign-in service is reached. Once activated, sign-in
// succeeds; showing the boards and the reports are printed, and the reports answer true.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Activate()
		{
			Debug.Log("Play Games: activated");
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("Play Games: signed in");
			callback(true);
		}

		public void ShowLeaderboardUI() => Debug.Log("Play Games: leaderboards shown");

		public void ShowAchievementsUI() => Debug.Log("Play Games: achievements shown");

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Play Games: score " + score + " reported to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Play Games: achievement " + achievementID + " at " + progress + "%");
			callback(true);
		}
	}
}
