// Stand-in for the Google Play Games plugin's PlayGamesPlatform and PlayGamesClientConfiguration
// (Google Play services are not available here). Sign-in, achievements and leaderboards go to the
// Social stand-in (UnityEngine.SocialPlatforms.Local); saved games are files in a local folder.
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform sInstance;

        readonly Local mService = new Local();
        readonly ISavedGameClient mSavedGameClient;

        PlayGamesPlatform()
        {
            mSavedGameClient = new LocalSavedGameClient(() => mService.localUser.authenticated);
        }

        public static bool DebugLogEnabled
        {
            get { return OurUtils.Logger.DebugLogEnabled; }
            set { OurUtils.Logger.DebugLogEnabled = value; }
        }

        /// <summary>The platform, made with the default configuration if InitializeInstance was not called.</summary>
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                {
                    OurUtils.Logger.d("Instance was not initialized, using default configuration.");
                    InitializeInstance(new PlayGamesClientConfiguration());
                }
                return sInstance;
            }
        }

        /// <summary>Makes the platform once (the configuration holds no settings here).</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (sInstance == null)
            {
                sInstance = new PlayGamesPlatform();
                return;
            }
            OurUtils.Logger.w("PlayGamesPlatform already initialized. Ignoring this call.");
        }

        /// <summary>Makes Play Games the active social platform (Social.Active).</summary>
        public static PlayGamesPlatform Activate()
        {
            OurUtils.Logger.d("Activating PlayGamesPlatform.");
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return mService.localUser; } }

        public ISavedGameClient SavedGame { get { return mSavedGameClient; } }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            mService.ReportProgress(achievementID, progress, callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            mService.ReportScore(score, board, callback);
        }

        public void ShowAchievementsUI()
        {
            mService.ShowAchievementsUI();
        }

        public void ShowLeaderboardUI()
        {
            mService.ShowLeaderboardUI();
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames.OurUtils
{
    /// <summary>The plugin's log, written only while PlayGamesPlatform.DebugLogEnabled (warnings and errors always).</summary>
    public static class Logger
    {
        public static bool DebugLogEnabled = false;

        public static void d(string msg)
        {
            if (DebugLogEnabled) Debug.Log(" *** [Play Games Plugin] DEBUG: " + msg);
        }

        public static void w(string msg)
        {
            Debug.LogWarning("!!! [Play Games Plugin] WARNING: " + msg);
        }
    }
}
