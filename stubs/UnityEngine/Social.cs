// Plain stand-in for the Unity engine's social platform (Game Center on iOS): in memory, as a local user; the UI is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Game Center sign-in can fail or be cancelled; in this stub authenticating always
    /// sets authenticated to true and passes true to the callback at once.
    /// </summary>
    public static class Social
    {
        static readonly LocalUser user = new LocalUser();
        static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static ILocalUser localUser => user;

        // Every reported score is kept on its board.
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.TryGetValue(board, out List<long> values))
                scores[board] = values = new List<long>();
            values.Add(score);
            callback(true);
        }

        // The board's scores, highest first: rank 1 is the highest.
        public static void LoadScores(string board, Action<IScore[]> callback)
        {
            scores.TryGetValue(board, out List<long> values);
            callback((values ?? new List<long>()).OrderByDescending(v => v).Select((v, i) => new Score(user.id, v, i + 1)).ToArray());
        }

        public static void ReportProgress(string achievementID, double percent, Action<bool> callback)
        {
            progress[achievementID] = percent;
            callback(true);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback) =>
            callback(progress.Select(p => new Achievement(p.Key, p.Value)).ToArray());

        // No achievement is described on the local platform.
        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) =>
            callback(new IAchievementDescription[0]);

        public static void ShowLeaderboardUI() => Debug.Log("Social.ShowLeaderboardUI()");

        public static void ShowAchievementsUI() => Debug.Log("Social.ShowAchievementsUI()");

        // The machine's user, without friends; authenticating always succeeds.
        sealed class LocalUser : ILocalUser
        {
            public string userName => Environment.UserName;
            public string id => "0";
            public bool underage => false;
            public bool authenticated { get; private set; }
            public IUserProfile[] friends => new IUserProfile[0];

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }

            public void LoadFriends(Action<bool> callback) => callback(true);
        }

        sealed record Score(string userID, long value, int rank) : IScore;

        sealed record Achievement(string id, double percentCompleted) : IAchievement;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool underage { get; }
        bool authenticated { get; }
        IUserProfile[] friends { get; }
        void Authenticate(Action<bool> callback);
        void LoadFriends(Action<bool> callback);
    }

    public interface IAchievement { }

    public interface IAchievementDescription { }

    public interface IScore
    {
        string userID { get; }
        long value { get; }
        int rank { get; }
    }
}
