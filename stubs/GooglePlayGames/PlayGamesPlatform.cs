// Stand-in for the Google Play Games plugin's PlayGamesPlatform: no sign-in service is reached.
// It keeps in memory what the service would keep (achievements, best scores, the UI last
// opened) so that the example's `show` and the tests can read it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        /// <summary>What the service keeps across launches: progress and steps per achievement, best score per leaderboard.</summary>
        public static readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
        public static readonly Dictionary<string, int> Steps = new Dictionary<string, int>();
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        /// <summary>Set by the example's `signin fail`: the sign-ins that follow are refused.</summary>
        public static bool RefuseSignIn;

        public bool authenticated { get; private set; }
        public string openedUI { get; private set; }

        /// <summary>Makes the platform Social.Active; a new launch starts signed out.</summary>
        public static PlayGamesPlatform Activate()
        {
            if (!(Social.Active is PlayGamesPlatform))
                Social.Active = new PlayGamesPlatform();
            return (PlayGamesPlatform)Social.Active;
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback)
        {
            if (!RefuseSignIn) authenticated = true;
            callback(authenticated);
        }

        public void SignOut() { authenticated = false; }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated)
                Progress[achievementID] = Math.Max(progress, Progress.TryGetValue(achievementID, out double had) ? had : 0);
            callback(authenticated);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (authenticated)
                Steps[achievementID] = steps + (Steps.TryGetValue(achievementID, out int had) ? had : 0);
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
                Scores[board] = Math.Max(score, Scores.TryGetValue(board, out long had) ? had : long.MinValue);
            callback(authenticated);
        }

        public void ShowAchievementsUI() { if (authenticated) openedUI = "achievements"; }

        public void ShowLeaderboardUI() { if (authenticated) openedUI = "leaderboards"; }
    }
}
