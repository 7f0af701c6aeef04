// Stand-in for the Google Play Games sign-in and scores service, which can't be had here. It is
// not Google's code: it signs in a local player and keeps reported scores and achievements in
// memory, printing them when a board or the achievement list is shown.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        /// <summary>The best score reported to each board, and the achievements reached.</summary>
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly List<string> achievements = new List<string>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

        public static void Activate() { Social.Active = Instance ?? (Instance = new PlayGamesPlatform()); }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void SignOut() { authenticated = false; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated && (!scores.TryGetValue(board, out long best) || score > best))
                scores[board] = score;
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100.0 && !achievements.Contains(achievementID))
                achievements.Add(achievementID);
            callback(authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("Leaderboard " + board + ": " + (scores.TryGetValue(board, out long best) ? best.ToString() : "no score"));
        }

        public void ShowAchievementsUI() { Debug.Log("Achievements: " + string.Join(", ", achievements)); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}
