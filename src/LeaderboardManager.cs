/*
 * Static wrappers that forward each call to whichever platform Social.Active holds when called, so
 * the same calls reach PlayGamesPlatform once its Activate has run. They keep no state, and
 * results arrive only in callbacks that log, so callers get no success value back.
 */
using UnityEngine;

/// <summary>
/// Game Center on the iPhone, through UnityEngine.Social. Each call logs the answer.
/// </summary>
public static class LeaderboardManager
{
	public static void AuthenticateToGameCenter()
	{
		Social.localUser.Authenticate(success =>
		{
			Debug.Log(success ? "Game Center authentication successful" : "Game Center authentication failed");
		});
	}

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public static void ReportScore(long score, string leaderboardID)
	{
		Social.ReportScore(score, leaderboardID, success =>
		{
			Debug.Log(success ? "Reported score " + score + " to " + leaderboardID : "Failed to report score to " + leaderboardID);
		});
	}

	public static void ReportProgress(string achievementID, float progress)
	{
		Social.ReportProgress(achievementID, progress, success =>
		{
			Debug.Log(success ? "Reported progress " + progress + " on " + achievementID : "Failed to report progress on " + achievementID);
		});
	}
}
