// Save data, ads, sign-in, achievements, leaderboards and cloud save.
using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Assertions read AdsRecord and SocialRecord, which record the ads shown and the sign-in,
    /// report and show calls.
    /// </summary>
    public class PlatformTests
    {
        /// <summary>Boots into the lobby with empty service records and no ad cooldown left in memory (UnityAds keeps them in statics).</summary>
        static Game Lobby(string dir = null, bool signIn = true)
        {
            // Records are cleared before the boot because the sign-in at start is counted in
            // SignInCount.
            AdsRecord.Reset();
            SocialRecord.Reset();
            SocialRecord.SignInSucceeds = signIn;
            // AdsTime and AdsTimeGap are static long arrays on UnityAds. Clearing them in place
            // drops cooldowns left by earlier tests.
            foreach (string field in new[] { "AdsTime", "AdsTimeGap" })    // as in a new process
                Array.Clear((long[])typeof(UnityAds).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            GameClient.SaveTimer._SETTICKS(0);
            return Harness.Lobby(dir);
        }

        /// <summary>
        /// A cheat word is typed between two Return presses. "gold" ends with 10000 gold on a fresh
        /// save, as later asserts show.
        /// </summary>
        static void Cheat(Game game, string word)
        {
            game.Key(KeyCode.Return);
            game.Type(word);
            game.Key(KeyCode.Return);
        }

        /// <summary>Start → chapter 1 → its first stage, until the run begins.</summary>
        static void StartStage(Game game)
        {
            // Chapter row 0 and stage row 0 start stage 11.
            Assert.True(game.Click("GameStart"));
            Assert.True(game.Click("SlotAccept0"));
            Assert.True(game.Click("Slot0"));
            WaitRun(game);
        }

        static void WaitRun(Game game)
        {
            Assert.True(game.RunUntil(() => Game.State == "BStart", 10), Game.Screen());
            game.Frame();
        }

        /// <summary>Ends the run (the BEnd state) with this gold collected; the result screen shows.</summary>
        static void EndRun(Game game, long gold = 0)
        {
            // Gold is set on GameManager, and the state then jumps to BEnd. Half a second of
            // frames lets the result screen appear.
            GameManager.Instance.SetScore(eGameScore.GameGold, gold);
            LevelManager.Instance.ChangeState("BEnd");
            game.Run(0.5f);
            Assert.Contains("[GameResultUI]", Game.Screen());
        }

        static void ClearRun(Game game)
        {
            // BClear has to move to BEnd on its own, and the extra half second lets the result
            // screen follow.
            LevelManager.Instance.ChangeState("BClear");
            Assert.True(game.RunUntil(() => Game.State == "BEnd", 5), Game.Screen());
            game.Run(0.5f);
        }

        static void ShowContinue(Game game)
        {
            LevelManager.Instance.ChangeState("BContinue");
            // The Continue screen is shown by hand after the state change.
            UiManager.Instance.Show(eUiID.GameContinue);
            game.Frame();
            Assert.Contains("[GameContinueUI] TextTitle=\"Continue?\"", Game.Screen());
        }

        [Fact]
        public void ProgressSurvivesQuitAndANewStart()
        {
            string dir = Harness.NewPrefsDir();
            var game = Lobby(dir);
            // 10000 gold from the cheat minus the 500 costume leaves the 9500 read after the
            // restart.
            Cheat(game, "gold");
            Assert.True(game.Click("GameCostume"));
            Assert.True(game.Click("Slot1"));
            Assert.True(Game.Screen().Contains("You bought Red Flash!"), Game.Screen());
            Assert.True(game.Click("PopupBlind"));
            Assert.True(game.Click("CostumeUI/Blind"));
            Assert.True(game.Click("ButtonRight"));
            Assert.True(game.Click("BGMOff"));
            GameData.Container.Stage.Get(11).bClear = true;    // what a stage clear and a run end leave
            GameData.Container.Mission.Get(1).AddCount(3);
            game.Exit();

            game = Lobby(dir);
            Assert.Contains("TextGold=\"9500\"", Game.Screen());
            Assert.True(game.Click("GameCostume"));
            Assert.Contains("SlotTitle=\"Red Flash\"", Game.Screen());
            Assert.True(GameData.Container.Stage.Get(11).bClear);
            Assert.Equal(3, GameData.Container.Mission.Get(1).Count);
            Assert.False(GameClient.SaveData.BGM_ONOFF);
        }

        [Fact]
        public void PresentAdMultipliesTheGiftAndShowsIt()
        {
            var game = Lobby();
            Assert.True(game.Click("ButtonPresent"));
            // The gift's 100 is paid at once. Watching the x2 ad adds 200 more, for 300, through
            // the rewardedVideo placement.
            Assert.Contains("[PresentUI] TextGold=\"100\" TextAdsMultiple=\"x2\"", Game.Screen());
            Assert.Contains("TextScore=\"0\" TextGold=\"100\"", Game.Screen());
            Assert.True(game.Click("ButtonAds"));
            Assert.Contains("[PropAcquireUI] TextGold=\"+200\"", Game.Screen());
            Assert.Contains("TextScore=\"0\" TextGold=\"300\"", Game.Screen());
            Assert.Equal(new[] { "rewardedVideo" }, AdsRecord.Shown);
        }

        [Fact]
        public void ResultAdAddsTheGoldBonusOnceThenShowsItsCooldown()
        {
            var game = Lobby();
            StartStage(game);
            EndRun(game, gold: 40);
            Assert.Contains("SlotTitle=\"Gold\" SlotDesc=\"40\"", Game.Screen());
            Assert.Contains("TextGold=\"40\"", Game.Screen());
            // No cooldown text shows before an ad has been watched.
            Assert.DoesNotContain("TextAdsTime", Game.Screen());

            Assert.True(game.Click("ButtonAdsReward"));
            Assert.Contains("[PropAcquireUI] TextGold=\"+40\"", Game.Screen());
            // The first tap plays the ad and pays the 40 again, for 80. The second tap falls in
            // the ten-minute cooldown, which reads 09:59, and shows no ad, so only one
            // rewardedVideo is recorded.
            Assert.True(game.Click("ButtonAdsReward"));
            Assert.Contains("TextGold=\"80\"", Game.Screen());
            Assert.Contains("TextAdsTime=\"09:59\"", Game.Screen());
            Assert.Contains("ButtonAdsReward(off)", Game.Screen());
            Assert.Single(AdsRecord.Shown, "rewardedVideo");
        }

        [Fact]
        public void AutoAdPlaysEveryResultAutoAdsCountRuns()
        {
            var game = Lobby();
            int runs = Math.Max(1, GameManager.Instance.GameResultAutoAdsCount);    // the count goes on between starts in one process
            StartStage(game);
            for (int i = 1; i < runs; i++)
            {
                EndRun(game);
                // With runs = 3, for example, the first result shows 2 and the second shows 1. The
                // third plays a "video" ad and the counter goes back to 3.
                Assert.Contains("AutoAdsCount=\"" + (runs - i) + "\"", Game.Screen());
                Assert.Empty(AdsRecord.Shown);
                Assert.True(game.Click("ButtonRetry"));
                WaitRun(game);
            }
            EndRun(game);
            Assert.Equal(new[] { "video" }, AdsRecord.Shown);
            Assert.Contains("AutoAdsCount=\"3\"", Game.Screen());
        }

        [Fact]
        public void ContinueAdRespawnsAndCancelEndsTheRun()
        {
            var game = Lobby();
            StartStage(game);
            // A run starts with DefRunHealth, 3. Confirming on Continue plays a rewarded ad, puts
            // the run back in BRunning with health x1, and leaves the time scale at 1.05 rather
            // than paused.
            Assert.Equal(3, GameManager.Instance.HealthPoint);
            ShowContinue(game);
            Assert.True(game.Click("ButtonConfirm"));
            Assert.Equal("BRunning", Game.State);
            Assert.Equal(new[] { "rewardedVideo" }, AdsRecord.Shown);
            Assert.Equal(1.05f, Time.timeScale);
            Assert.Contains("TextHealth=\"x1\"", Game.Screen());

            ShowContinue(game);
            // Cancel ends the run without a second ad.
            Assert.True(game.Click("ButtonCancle"));
            Assert.Equal("BEnd", Game.State);
            Assert.Contains("[GameResultUI]", Game.Screen());
            Assert.Single(AdsRecord.Shown, "rewardedVideo");
        }

        [Fact]
        public void SignInAtStartReportsAndShowsAchievementsAndScores()
        {
            var urls = new List<string>();
            // URLs are recorded instead of opened. Review and the other-game button both send the
            // same link.
            Player.OpenURLHandler = urls.Add;
            var game = Lobby();
            Assert.Equal(1, SocialRecord.SignInCount);
            Assert.True(SocialRecord.Authenticated);

            StartStage(game);
            GameManager.Instance.SetScore(eGameScore.GameScore, 500);
            ClearRun(game);
            // The first clear reports this achievement at 100, and the best and total score
            // leaderboards get the values gScore holds.
            Assert.Equal(100, SocialRecord.Achievements["YOUR_ACHIEVEMENT_ID_FIRST_RUNNING"]);
            long best = gScore.GetBestScore(eGameScore.GameScore);
            Assert.True(best >= 500);
            Assert.Equal(best, SocialRecord.Leaderboards["YOUR_LEADERBOARD_ID_BEST_SCORE"]);
            Assert.Equal(gScore.GetTotalScore(eGameScore.GameScore), SocialRecord.Leaderboards["YOUR_LEADERBOARD_ID_TOTAL_SCORE"]);
            // The result screen and the lobby each have buttons to show the boards, and each show
            // is counted. SignInCount stays at 1, so being signed in means no new sign-in.
            Assert.True(game.Click("ButtonRank"));
            Assert.True(game.Click("ButtonAcheive"));
            Assert.Equal(1, SocialRecord.LeaderboardsShown);
            Assert.Equal(1, SocialRecord.AchievementsShown);

            Assert.True(game.Click("ButtonReturn"));
            Assert.True(game.RunUntil(() => Game.State == "LStart", 10), Game.Screen());
            game.Tap();
            Assert.True(game.Click("ButtonRank"));
            Assert.True(game.Click("ButtonAchieve"));
            Assert.Equal(2, SocialRecord.LeaderboardsShown);
            Assert.Equal(2, SocialRecord.AchievementsShown);
            Assert.True(game.Click("ButtonReview"));
            Assert.True(game.Click("ButtonAnothergame"));
            Assert.Equal(new[] { "https://links.example/game", "https://links.example/game" }, urls);
            Assert.Equal(1, SocialRecord.SignInCount);
        }

        [Fact]
        public void GoingToTheBackgroundSavesAndEachStretchOfPlayCountsOnce()
        {
            string dir = Harness.NewPrefsDir();
            var game = Lobby(dir);
            // Play runs 300 ms, then 1000 ms in the background, then 300 ms. The Connecting total
            // counts only the foreground stretches, about 0.6 s, and the range leaves slack for
            // timing.
            GameMode.StartConnectTicks = DateTime.Now.Ticks;    // as a new process starts its clock
            Cheat(game, "gold");
            System.Threading.Thread.Sleep(300);
            // Going to the background saves, so the cheat's 10000 gold is there after the restart.
            Player.SendApplicationPause(true);
            System.Threading.Thread.Sleep(1000);    // in the background
            Player.SendApplicationPause(false);
            System.Threading.Thread.Sleep(300);
            game.Exit();

            Lobby(dir);
            Assert.Contains("TextGold=\"10000\"", Game.Screen());
            Assert.InRange(TimeSpan.FromTicks(gScore.GetTotalScore(eGameScore.Connecting)).TotalSeconds, 0.6, 1.3);
        }

        [Fact]
        public void OptionCloudButtonsAskThenSaveAndLoadTheProgress()
        {
            var game = Lobby();
            Cheat(game, "gold");
            GameData.Container.Artifact.Add(203);    // Health +1
            Assert.True(game.Click("ButtonRight") && game.Click("BtnCloudSave"));
            Assert.Contains("TextContent=\"Connect to the cloud?\"", Game.Screen());
            Assert.True(game.Click("ButtonConfirm"));
            // The save runs as a request, and the next Run lets it finish and write save.bytes
            // under GAME_CLOUD_DIR.
            Assert.False(GameMode.cloudSaveLoad.IsDone());    // the request is under way
            game.Run(0.1f);
            Assert.Contains("[CloudDataUI] TextClouding=\"Saving to the cloud...\" TextState=\"Request CloudSave\" TextState=\"CommitUpdate...\" TextState=\"Save Success\" buttons", Game.Screen());
            Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("GAME_CLOUD_DIR"), "save.bytes")));
            Assert.True(game.Click("TouchScreen"));
            // Loading over the data in play counts each artifact's bonus once.
            Assert.True(game.Click("BtnCloudLoad") && game.Click("ButtonConfirm"));
            game.Run(0.1f);
            // Artifact 203 gives +1 health. After loading the same data over itself the bonus is
            // still 1, not 2.
            Assert.Equal(1f, GameData.DArtifact.GetAttr(eArtifactType.Health));
            Assert.True(game.Click("TouchScreen"));

            // The reset wipes the local save and reboots to LStart. Gold reads 0 until the cloud
            // load completes, then 10000.
            Cheat(game, "reset");    // wipes the save and starts again
            Assert.True(game.RunUntil(() => Game.State == "LStart", 15), Game.Screen());
            game.Tap();
            Assert.True(game.Click("ButtonRight") && game.Click("BtnCloudLoad") && game.Click("ButtonConfirm"));
            Assert.Contains("TextGold=\"0\"", Game.Screen());
            game.Run(0.1f);
            Assert.Contains("[CloudDataUI] TextClouding=\"Loading from the cloud...\" TextState=\"Request CloudLoad\" TextState=\"ReadBinaryData...\" TextState=\"Load Success\" buttons", Game.Screen());
            Assert.Equal(10000, gScore.GetGold());    // the cloud's data, read after the local save
        }

        // The rules and error paths these rest on.

        [Fact]
        public void FailedAdPaysNothingAndLeavesNoCooldownSkippedAdPays()
        {
            var game = Lobby();
            Assert.True(game.Click("ButtonPresent"));
            // A failed ad pays nothing and leaves gold at 100. It also starts no cooldown, since
            // the next tap shows a skipped ad that still pays +200, for two shows in all.
            AdsRecord.NextResult = UnityEngine.Advertisements.ShowResult.Failed;
            Assert.True(game.Click("ButtonAds"));
            Assert.DoesNotContain("[PropAcquireUI]", Game.Screen());
            Assert.Contains("TextScore=\"0\" TextGold=\"100\"", Game.Screen());

            AdsRecord.NextResult = UnityEngine.Advertisements.ShowResult.Skipped;
            Assert.True(game.Click("ButtonAds"));
            Assert.Contains("[PropAcquireUI] TextGold=\"+200\"", Game.Screen());
            Assert.Equal(2, AdsRecord.ShowCount);
        }

        [Fact]
        public void FailedContinueAdEndsTheRunUnpaused()
        {
            var game = Lobby();
            StartStage(game);
            ShowContinue(game);
            AdsRecord.NextResult = UnityEngine.Advertisements.ShowResult.Failed;
            // A failed ad on Continue ends the run, and the time scale is back at 1.05, not
            // paused.
            Assert.True(game.Click("ButtonConfirm"));
            Assert.Equal("BEnd", Game.State);
            Assert.Equal(1.05f, Time.timeScale);
        }

        [Fact]
        public void GiftAndAdCooldownsSurviveARestart()
        {
            string dir = Harness.NewPrefsDir();
            var game = Lobby(dir);
            Assert.True(game.Click("ButtonPresent"));
            Assert.True(game.Click("ButtonAds"));
            game.Exit();

            // The lobby ad is still unavailable and the present timer still runs from the save.
            // Gold is 300: the 100 gift plus the 200 ad bonus.
            game = Lobby(dir);    // clears the cooldowns UnityAds holds in memory: only the saved ones are left
            Assert.False(UnityAds.GetAdsPossable(eUNITYADS_ID.Lobby));
            Assert.Contains("TextPresentRetry=\"", Game.Screen());
            Assert.True(game.Click("ButtonPresent"));
            Assert.DoesNotContain("[PresentUI]", Game.Screen());
            Assert.Contains("TextGold=\"300\"", Game.Screen());
        }

        [Fact]
        public void ClearingAChaptersLastStageReportsItsAchievementAndOpensTheNext()
        {
            var game = Lobby();
            StartStage(game);
            // Stages 11 to 13 are cleared in turn through ButtonNext. The chapter achievement
            // appears only after 13, and chapter 101 and stage 21 are then unlocked.
            for (int stage = 11; stage <= 13; stage++)
            {
                Assert.Equal(stage, GameManager.IN_STAGE);
                ClearRun(game);
                Assert.True(GameData.Container.Stage.Get(stage).bClear);
                Assert.Equal(stage == 13, SocialRecord.Achievements.ContainsKey("YOUR_ACHIEVEMENT_ID_1_CHAPTER_CLEAR"));
                if (stage < 13)
                {
                    Assert.True(game.Click("ButtonNext"));
                    WaitRun(game);
                }
            }
            Assert.NotNull(GameData.Container.Chapter.Get(101));
            Assert.NotNull(GameData.Container.Stage.Get(21));
        }

        [Fact]
        public void WithoutSignInNothingIsReportedAndTheCloudAnswersWithAnError()
        {
            // Sign-in fails here, so ButtonAchieve asks again (count 2) and shows nothing.
            var game = Lobby(signIn: false);
            Assert.False(SocialRecord.Authenticated);
            Assert.True(game.Click("ButtonAchieve"));
            Assert.Equal(2, SocialRecord.SignInCount);    // each show asks again
            Assert.Equal(0, SocialRecord.AchievementsShown);

            Cheat(game, "gold");
            // The true argument also starts a cloud save, which fails with AuthenticationError and
            // creates no cloud folder. The load fails the same way, and the local 10000 gold
            // stays.
            GameData.GameDataGlobal._SAVE(true);
            game.Run(0.1f);
            Assert.Contains("TextState=\"Error game:AuthenticationError\"", Game.Screen());
            Assert.False(Directory.Exists(Environment.GetEnvironmentVariable("GAME_CLOUD_DIR")));
            Assert.True(game.Click("TouchScreen"));
            GameMode.cloudSaveLoad.RequestLoad();
            game.Run(0.1f);
            Assert.Contains("TextState=\"Error game:AuthenticationError\"", Game.Screen());
            Assert.Contains("TextGold=\"10000\"", Game.Screen());
        }
    }
}
