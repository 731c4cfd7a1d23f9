// How a run ends (death and continue, goal, time-out), the result and pause
// screens, and the game screens nothing in the flow shows.
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test starts its own stage through Harness and checks it through the GameManager
    /// singleton, the hero in the scene, the saved GameData and the text that Game.Screen()
    /// returns. Flow states such as "BRunning", "BEnd", "BClear", "BContinue" and "LStart" are
    /// compared as plain strings, and every failed wait prints the screen dump.
    /// </summary>
    public class StageEndTests
    {
        static GameManager Manager => noMonoSingleton<GameManager>.Instance;
        static cUnitHero Hero => Object.FindObjectOfType<cUnitHero>();

        /// <summary>
        /// A null prefsDir is passed on to Harness.Stage unchanged. The start fails the test if the
        /// run state is not reached within 5 seconds.
        /// </summary>
        static Game Run(int stage, string prefsDir = null)
        {
            var game = Harness.Stage(stage, prefsDir);
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 5), Game.Screen());
            return game;
        }

        /// <summary>A save whose earlier session gained the SaveLife artifact (saved on quit).</summary>
        static string SaveWithSaveLife()
        {
            string dir = Harness.NewPrefsDir();
            var game = Harness.Lobby(dir);
            // Exit comes after the Add so that the save the returned directory holds already
            // carries artifact 207 when a later Run starts from it.
            GameData.Container.Artifact.Add(207);
            game.Exit();
            return dir;
        }

        /// <summary>Runs until the level state is reached, tapping to jump whenever a wall stops the hero.</summary>
        static bool RunJumpingWalls(Game game, string state, float seconds) =>
            game.RunUntil(() => { if (Hero && Hero.bWall) game.Tap(); return Game.State == state; }, seconds);

        /// <summary>The result rows (and "ByTotal") whose new-best mark shows.</summary>
        static string NewBests() => string.Join(" ", Player.SceneObjects()
            .Where(o => o.activeInHierarchy && o.name.StartsWith("SlotNew"))
            .Select(o => o.name == "SlotNew" ? o.transform.parent.name : o.name.Substring(7)).OrderBy(n => n));

        // Stage 32 ends in a pit that a hero who never jumps falls into.
        [Fact]
        public void DeathEndsTheRunAndRetryShowsTheGhostWhereTheHeroDied()
        {
            var game = Run(32);
            Assert.True(game.RunUntil(() => Game.State == "BEnd", 30), Game.Screen());
            // The death position is read before the retry, because the retry starts the stage over
            // and the ghost is then compared with this value.
            Vector3 deadAt = cUnitHero.DEAD_POSITION;
            Assert.True(deadAt.y < GameDefine.Define.UNIT_DEADZONE_POSY, "died in the pit");
            Assert.Equal(1, Manager.GetScore(eGameScore.DeathCount));
            Assert.Contains("buttons: ButtonAdsReward ButtonRetry ButtonReturn", Game.Screen());

            Assert.True(game.Click("ButtonRetry"));
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 5), Game.Screen());
            var ghost = Object.FindObjectOfType<cObjectGhost>();
            // Three decimal places of precision on x, but a 0.15 tolerance on y.
            Assert.Equal(deadAt.x, ghost.transform.position.x, 3);
            Assert.Equal(deadAt.y, ghost.transform.position.y, 0.15f);
        }

        [Fact]
        public void SaveLifeContinuesTheRunOnceThenDeathEndsIt()
        {
            var game = Run(32, SaveWithSaveLife());
            // The SaveLife artifact turns the first fall into the continue state rather than the
            // end state.
            Assert.True(game.RunUntil(() => Game.State == "BContinue", 30), Game.Screen());
            // No button is clicked here: the continue plays out and the run resumes within one
            // second on its own.
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 1), Game.Screen());
            Assert.False(Hero.IsDead);
            Assert.Contains("TextHealth=\"x1\"", Game.Screen());
            // The hero comes back 0.75 behind the spawn x, within 0.2, and must then cover more
            // than 2 units in a second.
            Assert.Equal(cUnitHero.SPAWN_POSITION.x - 0.75f, Hero.transform.position.x, 0.2f);
            float x = Hero.transform.position.x;
            game.Run(1);
            Assert.True(Hero.transform.position.x > x + 2, "the hero runs again");

            Assert.True(game.RunUntil(() => Game.State == "BEnd", 30), Game.Screen());
            // The second fall ends the run, so SaveLife gave only one continue and both deaths
            // were counted.
            Assert.Equal(2, Manager.GetScore(eGameScore.DeathCount));
        }

        [Fact]
        public void GoalClearsTheStageListsWhatItGainedAndOpensTheNextStage()
        {
            // A clear gains an artifact or a collection item by chance; play until one shows.
            for (int tries = 0; ; tries++)
            {
                var game = Run(21);
                long before = 0;
                // The score is sampled on every frame that is still running, so "before" holds the
                // last score before the clear bonus was added.
                Assert.True(game.RunUntil(() => { if (Game.State == "BRunning") before = Manager.GetScore(eGameScore.GameScore); return Game.State == "BClear"; }, 30), Game.Screen());
                // The clear adds 50 a health point and 10 a second left of the stage's 75 on the wall
                // clock (a box may have given the +10 s buff).
                long bonus = Manager.GetScore(eGameScore.GameScore) - before - 50 * Manager.HealthPoint;
                Assert.InRange(bonus, 10 * 60, 10 * 85);
                string screen = Game.Screen();
                Assert.Contains("[GameClearUI] TextTitle=\"Stage Clear!\" TextDesc=\"Desert Ruins Stage 1\" TextGold=\"+100\"", screen);
                Assert.True(GameData.Container.Stage.Get(21).bClear);
                // Stage 22 already has an entry here (its bClear is read without a null check),
                // but it is not cleared yet.
                Assert.False(GameData.Container.Stage.Get(22).bClear);

                // The first table row that the player now owns, if there is one; it is shown on
                // the clear screen as an artifact slot.
                var artifact = TableManager.ArtifactTable.DataTable.Values.FirstOrDefault(a => GameData.Container.Artifact.Get(a.Index) != null);
                var item = TableManager.CollectionTable.DataTable.Values.FirstOrDefault(c => GameData.Container.Collection.Get(c.Index) != null);
                if (artifact != null)
                    Assert.Contains("SlotTitle=\"Artifact : " + TableManager.GetObjectString(artifact.Name) + "\"", screen);
                if (item != null)
                    Assert.Contains("SlotTitle=\"Collection : " + TableManager.GetObjectString(item.Name) + "\"", screen);
                // A clear that gained nothing shows no slot rows and goes round the loop again.
                // The loop gives up after 21 runs, when tries reaches 20.
                if (artifact == null && item == null)
                    Assert.DoesNotContain("SlotTitle", screen);
                else
                    break;
                Assert.True(tries < 20, "no clear gained anything");
            }
        }

        [Fact]
        public void ClearingTheLastStageOfAChapterOpensTheNextChapter()
        {
            var game = Run(22);
            // Stage 22 has walls a hero who never jumps cannot pass, so the helper taps whenever
            // bWall is set.
            Assert.True(RunJumpingWalls(game, "BEnd", 40), Game.Screen());
            // Three seconds let the result screen finish before its Next button is clicked.
            game.Run(3);
            Assert.True(game.Click("ButtonNext"));
            // Next after the chapter's last stage leads back to the lobby state rather than to a
            // new stage start.
            Assert.True(game.RunUntil(() => Game.State == "LStart", 5), Game.Screen());
            game.Tap();
            // Both clicks must succeed; the second picks the second chapter, whose stage list must
            // then show.
            Assert.True(game.Click("GameStart") && game.Click("ChapterUI/SlotAccept2"));
            Assert.Contains("[StageUI] TextTitle=\"Ice Cave\" TextTotalCount=\"2\" SlotTitle=\"1\" buttons", Game.Screen());
        }

        [Fact]
        public void TimeRunningOutEndsTheRun()
        {
            var game = Run(12);
            // The run clock is wall time: move its deadline rather than wait.
            Manager.IncreaseRunningLimit(-TableManager.StageTable.FindData(12).LimitSec);
            // One frame is enough for the HUD to show the zero time and the time-up text.
            game.Frame();
            Assert.Contains("TextRunningTime=\"00:00\" TextLimitTime=\"Time's up!\"", Game.Screen());
            Assert.True(game.RunUntil(() => Game.State == "BEnd", 1.5f), Game.Screen());
            Assert.Contains("buttons: ButtonAdsReward ButtonRetry ButtonReturn", Game.Screen());
            // A run that timed out shows no mission results.
            Assert.DoesNotContain("[MissionClearUI]", Game.Screen());
            Assert.False(GameData.Container.Stage.Get(12).bClear);
            // No entry exists for stage 13, so a time out opens no next stage.
            Assert.Null(GameData.Container.Stage.Get(13));

            Assert.True(game.Click("ButtonReturn"));
            Assert.True(game.RunUntil(() => Game.State == "LStart", 5), Game.Screen());
        }

        [Fact]
        public void GoalReachedJustAfterTheTimeRanOutGivesNoTimeBonus()
        {
            var game = Run(21);
            float goalX = Object.FindObjectOfType<cGoal>().transform.position.x;
            // The hero has to be within 2 units of the goal before the deadline is moved.
            Assert.True(game.RunUntil(() => Hero.transform.position.x > goalX - 2, 30), Game.Screen());
            // The time ran out 30 s ago; the hero crosses the line within the second before the end.
            Manager.IncreaseRunningLimit(-TableManager.StageTable.FindData(21).LimitSec - 30);
            long before = 0;
            Assert.True(game.RunUntil(() => { if (Game.State == "BRunning") before = Manager.GetScore(eGameScore.GameScore); return Game.State == "BClear"; }, 1), Game.Screen());
            // The whole gain is the health bonus, so the clear added nothing for time.
            Assert.Equal(50 * Manager.HealthPoint, Manager.GetScore(eGameScore.GameScore) - before);
        }

        [Fact]
        public void ResultCountsUpMarksNewBestsShowsMissionsAndNextStartsTheNextStage()
        {
            var game = Run(21);
            // Stage 21 is cleared without input, as in the goal test, and the flow then reaches
            // the result state.
            Assert.True(game.RunUntil(() => Game.State == "BEnd", 30), Game.Screen());
            long score = Manager.GetScore(eGameScore.GameScore), gold = Manager.GetScore(eGameScore.GameGold);
            // After one frame the mission row is shown, but the score row has not yet reached the
            // final score.
            game.Frame();
            string missions = Game.Screen().Split('\n').Single(l => l.StartsWith("[MissionClearUI]"));
            Assert.Contains("SlotTitle=\"Lv.1\" SlotDesc=\"Gold Digger\"", missions);
            Assert.DoesNotContain("SlotTitle=\"Score\" SlotDesc=\"" + score + "\"", Game.Screen());
            // The total counts up to the score, shown with thousands separators.
            string total = "TextTotalScroe=\"" + GameHelper.Local.LongToAsNumber(score) + "\"";
            // The wait result is not asserted: the Contains check below fails if the count never
            // finished.
            game.RunUntil(() => Game.Screen().Contains(total), 8);
            string screen = Game.Screen();
            Assert.Contains(total + " SlotTitle=\"Score\" SlotDesc=\"" + score + "\" SlotTitle=\"Gold\" SlotDesc=\"" + gold + "\"", screen);
            Assert.Contains("buttons: ButtonAdsReward ButtonNext ButtonReturn", screen);
            // Score, gold, play time, items and the total are new bests; no kills is none.
            Assert.Equal("ByTotal Slot0 Slot1 Slot2 Slot5", NewBests());

            Assert.True(game.Click("ButtonNext"));
            Assert.True(game.RunUntil(() => Game.State == "BStart", 5), Game.Screen());
            // IN_STAGE is read as a static, and Next has moved it on to the following stage.
            Assert.Equal(22, GameManager.IN_STAGE);
            Assert.Contains("TextStage=\"Desert Ruins .2\"", Game.Screen());

            // A poorer run (time out at once) sets no new best.
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 5));
            Manager.IncreaseRunningLimit(-TableManager.StageTable.FindData(22).LimitSec);
            Assert.True(game.RunUntil(() => Game.State == "BEnd", 1.5f), Game.Screen());
            // Four seconds let the result count up before the marks are read.
            game.Run(4);
            Assert.Equal("", NewBests());
        }

        [Fact]
        public void BackOrExitPausesAndPauseResumesRetriesOrLeaves()
        {
            var game = Run(12);
            // The run goes on for 0.2 s first, so the hero has moved before the pause.
            game.Run(0.2f);
            game.Back();
            Assert.Contains("[PauseUI] TextTitle=\"Paused\" buttons: ButtonPause ButtonRetry ButtonExit", Game.Screen());
            float x = Hero.transform.position.x;
            game.Run(1);
            // Exact equality: while paused the hero does not move at all.
            Assert.Equal(x, Hero.transform.position.x);
            // The same ButtonPause that the pause screen shows is what resumes the run.
            Assert.True(game.Click("ButtonPause"));
            Assert.DoesNotContain("[PauseUI]", Game.Screen());
            game.Run(1);
            Assert.True(Hero.transform.position.x > x + 2, "the hero runs again");

            // The exit dialog's right button brings up the pause screen as well.
            Assert.True(game.Click("ExitUI/ButtonRight"));
            Assert.Contains("[PauseUI]", Game.Screen());
            x = Hero.transform.position.x;
            Assert.True(game.Click("ButtonRetry"));
            Assert.True(game.RunUntil(() => Game.State == "BStart", 5), Game.Screen());
            // A retry goes back through BStart with the hero more than 2 units behind where it
            // was.
            Assert.True(Hero.transform.position.x < x - 2, "the stage starts over");

            game.Back();
            Assert.True(game.Click("ButtonExit"));
            // Leaving from the pause screen first asks for confirmation, using system string 61.
            Assert.Contains("TextContent=\"" + TableManager.GetSystemString(61) + "\"", Game.Screen());
            Assert.True(game.Click("ButtonConfirm"));
            Assert.True(game.RunUntil(() => Game.State == "LStart", 5), Game.Screen());
        }

        [Fact]
        public void ScreensOutsideTheFlowOpenAndTheirButtonsAct()
        {
            // The SaveLife save makes the later fall reach the continue state, where the continue
            // screen can be opened by hand.
            var game = Run(32, SaveWithSaveLife());
            // The screen is shown directly, outside the flow, and one frame lets it draw.
            UiManager.Instance.Show(eUiID.GameChange);
            game.Frame();
            Assert.Contains("[GameChangeUI] SlotTitle=\"Flash\" SlotDesc=\"Dash and wall climb\" SlotTitle=\"Ranger\"", Game.Screen());
            Assert.True(Time.timeScale < 0.5f, "the game slows while choosing");
            Assert.True(game.Click("GameChangeUI/Slot2"));
            Assert.Equal(2, Hero.Info.Style);
            // Choosing a slot sets style 2 and counts as one class change.
            Assert.Equal(1, Manager.GetScore(eGameScore.Change));
            Assert.DoesNotContain("[GameChangeUI]", Game.Screen());
            Assert.True(Time.timeScale > 1f);
            UiManager.Instance.Show(eUiID.GameChange);
            // Blind closes the screen without a choice.
            Assert.True(game.Click("GameChangeUI/Blind"));
            Assert.DoesNotContain("[GameChangeUI]", Game.Screen());

            var tutorial = UiManager.Instance.GetUI<UiTutorial>(eUiID.Tutorial);
            // The tutorial is set to entry 1 before it is shown, and that entry describes the
            // Ranger.
            tutorial.BeginTutorial(1);
            UiManager.Instance.Show(eUiID.Tutorial);
            Assert.Contains("[TutorialUI] SlotTitle=\"Ranger\" SlotAbility=\"Shield and sword\"", Game.Screen());
            UiManager.Instance.Hide(eUiID.Tutorial);

            Assert.True(game.RunUntil(() => Game.State == "BContinue", 30), Game.Screen());
            UiManager.Instance.Show(eUiID.GameContinue);
            game.Frame();
            Assert.Contains("[GameContinueUI] TextTitle=\"Continue?\" TextCancle=\"Cancel\" TextConfirm=\"OK\"", Game.Screen());
            Assert.True(game.Click("ButtonCancle"));
            // Cancel moves the flow to the end state at once, with no frame run in between.
            Assert.Equal("BEnd", Game.State);
        }
    }
}
