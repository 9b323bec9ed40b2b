// Stand-in for the Google Play Games sign-in, achievements and leaderboard service, which needs
// a phone and Google's servers: sign-in always succeeds, and the service keeps each achievement's
// reported progress and each leaderboard's reported score by id, where the host can read them.
// Not the Google Play Games plug-in; only the members the game, the example and the tests use.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                Log("signed in");
                authenticated = true;
                callback(true);
            }
        }

        private readonly LocalUser user = new LocalUser();

        /// <summary>Reported progress by achievement id.</summary>
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        /// <summary>Reported score by leaderboard id.</summary>
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static bool DebugLogEnabled;

        /// <summary>The service of this run; it starts empty at each InitializeInstance.</summary>
        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
            Log("initialized");
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Log("activated");
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Log("achievement " + achievementID + " progress " + progress);
            achievements[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Log("leaderboard " + board + " score " + score);
            scores[board] = score;
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Log("achievements UI");
            foreach (KeyValuePair<string, double> achievement in achievements)
                Log("  " + achievement.Key + ": " + achievement.Value);
        }

        public void ShowLeaderboardUI()
        {
            Log("leaderboard UI");
            foreach (KeyValuePair<string, long> score in scores)
                Log("  " + score.Key + ": " + score.Value);
        }

        private static void Log(string message)
        {
            Debug.Log("[Play Games] " + message);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
