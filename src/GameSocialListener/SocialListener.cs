/*
 * Activates Play Games and signs in. Achievement progress, leaderboard scores and the platform's
 * own screens all go through InitSocial, which signs in on demand. In the editor InitSocial
 * reports failure without calling the platform, so no reports are sent there. Platform IDs come
 * from achievement table entries, and empty IDs are skipped.
 */
using System;
using GameTBL;
using UnityEngine;
using GooglePlayGames;

namespace GameSocialListener
{
    public static class SocialListener
    {
        public static void StartUp()
        {
            {
                PlayGamesPlatform.DebugLogEnabled = false;
                // Activate makes Play Games the active Social platform, which later Social calls
                // go through.
                PlayGamesPlatform.Activate();
                InitSocial((success) =>
                {
	                if (success)
		                GameConsole.Trace.Log("GamePlayLogin Success!");
                });
            }
        }

        public static void InitSocial(System.Action<bool> Callback)
        {
            if (Application.isEditor)
            {
                Callback(false);
                return;
            }
            // Users already signed in skip the sign-in step; otherwise Authenticate's result is
            // passed straight through.
            if (Social.localUser.authenticated)
                Callback(true);
            else
                Social.localUser.Authenticate((bool success) =>
                {
                    Callback(success);
                });
        }
        public static void OutSocial()
        {
            if (CheckToLogin())
            {
                
            }
            
        }
        public static bool CheckToLogin()
        {
            if (Application.isEditor) return false;
            return Social.localUser.authenticated;
        }
        public static void SetAcheivement(int Index, long TotalScore, System.Action<bool> callback = null)
        {
            SetAcheivement(TableManager.AchievementTable.FindData(Index), TotalScore, callback);
        }
        public static void SetAcheivement(cAchievementData info, long TotalScore, System.Action<bool> callback = null)
        {
            if (TotalScore <= 0)
            {
                return;
            }
            InitSocial((bSuccess) =>
            {
                if (bSuccess && null != info)
                {
                    // Progress is a percentage of the table's Need value, e.g. 30 out of 120 gives
                    // 25.0.
                    double score = ((float)TotalScore / (float)info.Need);
                    score *= 100.0f;
                    string strID = info.strAndroid;
                    // Trimmed so that an ID made only of spaces counts as empty and is skipped.
                    strID = strID?.Trim();
                    if (strID != null && strID != string.Empty)
                    {
                        Social.ReportProgress(strID, score, (success) =>
                        {
                            if (callback != null) callback(success);
                        });
                    }
                }
            });
        }

        public static void SetLearboard(int TableIndex, long NewScore, System.Action<bool> callback = null)
        {
            // Leaderboard IDs come from the same achievement table that SetAcheivement uses.
            SetLearboard(TableManager.AchievementTable.FindData(TableIndex), NewScore, callback);
        }
        public static void SetLearboard(cAchievementData info, long NewScore, System.Action<bool> callback = null)
        {
            InitSocial((bSuccess) =>
            {
                // Scores of zero or less and missing entries are dropped without calling the
                // callback.
                if (bSuccess && NewScore > 0 && null != info)
                {
                    string strID = info.strAndroid;
                    if (strID != null && strID != string.Empty)
                    {
                        Social.ReportScore(NewScore, strID, (success) =>
                        {
                            if (callback != null) callback(success);
                        });
                    }
                }
            });
        }
        public static void ShowAchievements()
        {
            InitSocial((success) =>
            {
                // The screen opens whatever the sign-in result.
                Social.ShowAchievementsUI();
            });
        }
        public static void ShowLeaderBoard()
        {
            InitSocial((success) =>
            {
                Social.ShowLeaderboardUI();
            });
        }
        public static void ShowAnotherGame()
        {
            Application.OpenURL("https://links.example/game");
        }
        public static void ShowReviewPage()
        {
            Application.OpenURL("https://links.example/game");
        }
        public static void GotoFaceBook()
        {
            Application.OpenURL("https://links.example/game");
        }
    }
}
