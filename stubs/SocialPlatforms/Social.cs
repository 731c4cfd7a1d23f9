// Stand-in for UnityEngine.Social and the UnityEngine.SocialPlatforms interfaces (no game service is
// available here). The default platform, Local, signs in at once and keeps what the game reports
// (achievement progress, best leaderboard scores) in StandIn.SocialRecord; the Show*UI calls write
// what it holds to stderr.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform sActive;

        /// <summary>The platform the calls below go to (Local until a plugin such as PlayGamesPlatform activates itself).</summary>
        public static ISocialPlatform Active
        {
            get
            {
                if (sActive == null) sActive = new Local();
                return sActive;
            }
            set { sActive = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>The local game service: one user, signed in on request, whose reports are kept in StandIn.SocialRecord.</summary>
    public class Local : ISocialPlatform
    {
        readonly Impl.LocalUser mLocalUser = new Impl.LocalUser();

        public ILocalUser localUser { get { return mLocalUser; } }

        /// <summary>Keeps the highest progress (percent) reported for the achievement; fails when not signed in or without an id.</summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = StandIn.SocialRecord.Authenticated && !string.IsNullOrEmpty(achievementID);
            if (ok)
            {
                double old;
                if (!StandIn.SocialRecord.Achievements.TryGetValue(achievementID, out old) || progress > old)
                    StandIn.SocialRecord.Achievements[achievementID] = progress;
            }
            if (callback != null) callback(ok);
        }

        /// <summary>Keeps the best score posted to the board; fails when not signed in or without a board id.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = StandIn.SocialRecord.Authenticated && !string.IsNullOrEmpty(board);
            if (ok)
            {
                long old;
                if (!StandIn.SocialRecord.Leaderboards.TryGetValue(board, out old) || score > old)
                    StandIn.SocialRecord.Leaderboards[board] = score;
            }
            if (callback != null) callback(ok);
        }

        public void ShowAchievementsUI()
        {
            if (!StandIn.SocialRecord.Authenticated)
            {
                Console.Error.WriteLine("[social] achievements: not signed in");
                return;
            }
            StandIn.SocialRecord.AchievementsShown++;
            var items = StandIn.SocialRecord.Achievements.Select(kv => kv.Key + " " + kv.Value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "%");
            Console.Error.WriteLine("[social] achievements (" + StandIn.SocialRecord.Achievements.Count + "): " + string.Join(", ", items));
        }

        public void ShowLeaderboardUI()
        {
            if (!StandIn.SocialRecord.Authenticated)
            {
                Console.Error.WriteLine("[social] leaderboards: not signed in");
                return;
            }
            StandIn.SocialRecord.LeaderboardsShown++;
            var items = StandIn.SocialRecord.Leaderboards.Select(kv => kv.Key + " " + kv.Value);
            Console.Error.WriteLine("[social] leaderboards (" + StandIn.SocialRecord.Leaderboards.Count + "): " + string.Join(", ", items));
        }
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class LocalUser : ILocalUser
    {
        public bool authenticated { get { return StandIn.SocialRecord.Authenticated; } }

        /// <summary>Signs in (or not, as StandIn.SocialRecord.SignInSucceeds says) and calls back at once.</summary>
        public void Authenticate(Action<bool> callback)
        {
            StandIn.SocialRecord.SignInCount++;
            if (StandIn.SocialRecord.SignInSucceeds)
                StandIn.SocialRecord.Authenticated = true;
            if (callback != null) callback(StandIn.SocialRecord.Authenticated);
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>The game service's state and what the game reported to it, for the host and tests.</summary>
    public static class SocialRecord
    {
        /// <summary>Whether a sign-in request succeeds.</summary>
        public static bool SignInSucceeds = true;

        public static bool Authenticated;

        public static int SignInCount;

        /// <summary>Achievement id → highest progress reported, in percent (100 = unlocked).</summary>
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        /// <summary>Leaderboard id → best score posted.</summary>
        public static readonly Dictionary<string, long> Leaderboards = new Dictionary<string, long>();

        public static int AchievementsShown;

        public static int LeaderboardsShown;

        /// <summary>Signed out, nothing reported, nothing shown.</summary>
        public static void Reset()
        {
            SignInSucceeds = true;
            Authenticated = false;
            SignInCount = 0;
            Achievements.Clear();
            Leaderboards.Clear();
            AchievementsShown = 0;
            LeaderboardsShown = 0;
        }
    }
}
