// Sign-in stand-in for Unity's Social API (not a real service): the local user is signed in at
// once, reports are kept by id and answered with success, and the UIs print what was reported.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Game Center until another platform, such as Play Games, is activated.</summary>
        public static ISocialPlatform Active { get; set; } = new LocalPlatform("Game Center");

        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowLeaderboardUI();
        void ShowAchievementsUI();
    }

    public class LocalPlatform : ISocialPlatform, ILocalUser
    {
        readonly string platformName;

        /// <summary>The last score or progress reported, by leaderboard or achievement id.</summary>
        public readonly Dictionary<string, double> Reports = new Dictionary<string, double>();
        readonly List<string> boards = new List<string>();

        public LocalPlatform(string platformName) { this.platformName = platformName; }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Reports[board] = score;
            if (!boards.Contains(board)) boards.Add(board);
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reports[achievementID] = progress;
            callback(true);
        }

        public void ShowLeaderboardUI() => Print("leaderboards", true);
        public void ShowAchievementsUI() => Print("achievements", false);

        void Print(string what, bool scores)
        {
            Debug.Log($"{platformName} {what}:");
            foreach (var report in Reports)
                if (boards.Contains(report.Key) == scores) Debug.Log($"  {report.Key} {report.Value}");
        }
    }
}
