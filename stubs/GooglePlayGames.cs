// Stand-in for the Google Play Games plugin and the Play Games service, kept in memory; its UI prints.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { Success, SignInRequired }

    public class PlayerStats
    {
        public int NumberOfSessions;
    }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        int sessions;

        public bool authenticated { get; set; }

        /// <summary>
        /// Sign-in here always succeeds, calls back at once and counts a session; the real plugin
        /// can fail or show a sign-in flow first.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            sessions++;
            callback(true);
        }

        /// <summary>
        /// Only the session count is filled in, unlike the plugin's PlayerStats, which carries more
        /// figures.
        /// </summary>
        public void GetStats(Action<CommonStatusCodes, PlayerStats> callback) =>
            callback(authenticated ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, new PlayerStats { NumberOfSessions = sessions });
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        string defaultLeaderboard;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();
        public static void Activate() => Social.Active = instance;

        public ILocalUser localUser => user;
        public void SetDefaultLeaderboardForUI(string leaderboardId) => defaultLeaderboard = leaderboardId;
        public void SignOut() => user.authenticated = false;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
                achievements[achievementID] = progress;
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
                scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
            callback(user.authenticated);
        }

        public void ShowAchievementsUI()
        {
            foreach (var achievement in achievements)
                Debug.Log("Achievement " + achievement.Key + " " + achievement.Value + "%");
        }

        public void ShowLeaderboardUI() =>
            Debug.Log("Leaderboard " + defaultLeaderboard + " best=" + scores.GetValueOrDefault(defaultLeaderboard));
    }
}
