// Stand-in for Unity's Social API: a local in-memory platform (the user signs in at once,
// achievements and scores are kept and listed by the Show..UI calls).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class User : ILocalUser
        {
            public bool authenticated { get; set; }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
            public bool completed => percentCompleted >= 100;
        }

        static User user = new User();
        static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
        static readonly List<(string board, long score)> scores = new List<(string, long)>();

        public static ILocalUser localUser => user;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            var a = achievements.TryGetValue(achievementID, out var x) ? x : achievements[achievementID] = new Achievement { id = achievementID };
            a.percentCompleted = Math.Max(a.percentCompleted, progress);
            callback?.Invoke(true);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback) => callback?.Invoke(achievements.Values.ToArray<IAchievement>());

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add((board, score));
            callback?.Invoke(true);
        }

        public static void ShowAchievementsUI() =>
            Console.WriteLine("[Achievements] " + string.Join(", ", achievements.Values.Select(a => $"{a.id} {a.percentCompleted}%")));

        /// <summary>
        /// Prints every reported score in report order, repeats for one board included, where Unity
        /// opens the platform's leaderboard view.
        /// </summary>
        public static void ShowLeaderboardUI() =>
            Console.WriteLine("[Leaderboard] " + string.Join(", ", scores.Select(s => $"{s.board} {s.score}")));

        internal static void Reset() { user = new User(); achievements.Clear(); scores.Clear(); }
    }
}
