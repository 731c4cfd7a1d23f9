// The tutorial of a tutorial stage (stage 11 in Tutorial.xml) on the Teach screen.
using System.IO;
using GameTutorial;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    public class TutorialTests
    {
        /// <summary>
        /// The type name of the tutorial's current component, or null when there is none; Lasts
        /// compares against it.
        /// </summary>
        static string Step => TutorialManager.Instance.GetCurComp<TutoBaseComponent>()?.GetType().Name;
        static float HeroX => Object.FindObjectOfType<cUnitHero>().transform.position.x;
        static UiTeach Teach => UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
        /// <summary>
        /// The TextTalk entry the screen shows once talk id is typed out in full.
        /// </summary>
        static string Talk(int id) => $"TextTalk=\"{TableManager.GetTeachString(id)}\"";

        /// <summary>Starts stage 11 from the lobby (saved as cleared if asked) and runs into BTeach.</summary>
        static Game Tutorial(bool cleared = false)
        {
            var game = Harness.Stage(11);
            // bClear is set before the run reaches BTeach. Only a cleared stage offers BtnSkip, as
            // the skip test shows.
            GameData.Container.Stage.Get(11).bClear = cleared;
            Assert.True(game.RunUntil(() => Game.State == "BTeach", 5), Game.Screen());
            return game;
        }

        /// <summary>Waits until the talk is typed out in full, then taps it.</summary>
        static void TapTalk(Game game, int id)
        {
            // A click before the talk is fully typed does not move the tutorial on, so the wait
            // comes first.
            Assert.True(game.RunUntil(() => Game.Screen().Contains(Talk(id)), 5), Game.Screen());
            Assert.True(game.Click("TalkTouchPlease"));
        }

        /// <summary>Runs while the step is the current one (frames of the given time); returns how long it lasted.</summary>
        static float Lasts(Game game, string step, float max = 5, float frame = Game.FrameTime)
        {
            Assert.Equal(step, Step);
            float t = 0;
            // Stops when the step changes or when max is reached. The assert below then fails a
            // step that outlasts max. t is a whole number of frames, so it is accurate only to one
            // frame.
            for (; Step == step && t < max; t += frame)
                game.Frame(frame);
            Assert.NotEqual(step, Step);
            return t;
        }

        [Fact]
        public void TheTutorialStageShowsTheTeachTitleAndTypesOutTheFirstTalk()
        {
            var game = Tutorial();
            Assert.True(game.RunUntil(() => Game.Screen().Contains("TextTalk="), 1), Game.Screen());
            string screen = Game.Screen();
            // When the talk first appears only its first letter is typed, and an uncleared stage
            // shows no skip button.
            Assert.Contains("[TeachUI] TextTitle=\"- First Run -\" TextTalk=\"W", screen);
            Assert.DoesNotContain(Talk(3), screen);
            Assert.DoesNotContain("BtnSkip", screen);
            Assert.True(game.RunUntil(() => Game.Screen().Contains(Talk(3)), 3), Game.Screen());
            Assert.Contains("buttons: TalkTouchPlease\n", Game.Screen());
        }

        [Fact]
        public void TalkTapsAndEachStepsRuleWalkTheTutorialBackToBRunning()
        {
            var game = Tutorial();
            TapTalk(game, 3);
            Lasts(game, "TutoCamera");                          // looks down the road, to x 18
            Assert.InRange(Camera.main.transform.position.x, 17f, 18.5f);
            TapTalk(game, 4);
            Lasts(game, "TutoCamera");                          // back to the runner

            Assert.Contains("[GameMainUI]", Game.Screen());     // the pointer shows the runner buttons
            // The Teach screen's collider is on during the pointer step and off once it ends,
            // about a second later.
            Assert.True(Teach.GetComponent<BoxCollider2D>().enabled);
            Assert.InRange(Lasts(game, "TutoPointer"), 0.95f, 1.1f);
            Assert.False(Teach.GetComponent<BoxCollider2D>().enabled);
            TapTalk(game, 5);
            TapTalk(game, 6);

            Assert.Equal("TutoButton", Step);                   // waits for its button, the runner held
            float x = HeroX;
            game.Run(2);
            Assert.Equal("TutoButton", Step);
            // Over 2 s the hero moves less than 0.05 while the step waits for the button.
            Assert.InRange(HeroX - x, -0.05f, 0.05f);
            Assert.Contains("buttons: TalkTouchPlease(off) ChangerSlot2\n", Game.Screen());
            Assert.True(game.Click("TeachUI/ChangerSlot2"));
            Assert.Equal(1, GameManager.Instance.HeroStyle);    // the copy works as the game's button
            Assert.True(Teach.FuncTouchIcon.gameObject.activeSelf);
            // TutoActive passes within one frame of the button press.
            Assert.InRange(Lasts(game, "TutoActive"), 0f, 0.05f);
            Assert.DoesNotContain("ChangerSlot2", Game.Screen());

            TapTalk(game, 7);
            Assert.True(game.RunUntil(() => Step == "TutoArrive", 0.1f));
            Assert.True(HeroX < 12f);                           // let go: runs until it passes x 14
            Assert.True(Lasts(game, "TutoArrive", 10) > 1f);
            Assert.True(HeroX >= 14f);
            Assert.InRange(Lasts(game, "TutoActive"), 0f, 0.05f);
            // frames of 1/64 s game time count it down to exactly 0
            Assert.InRange(Lasts(game, "TutoDelay", 5, 1f / 64 / Time.timeScale), 0.45f, 0.6f);

            TapTalk(game, 8);
            // The last talk hands control straight back to BRunning and closes the Teach screen.
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 0.1f), Game.Screen());
            Assert.DoesNotContain("[TeachUI]", Game.Screen());
        }

        [Fact]
        public void CameraAndDelayStepsWithoutSpeedOrSecondsTakeTheirDefaults()
        {
            // The game's data with a tutorial of its own for stage 11.
            string real = Player.DataPath, assets = Path.Combine(Harness.NewPrefsDir(), "Assets");
            Directory.CreateDirectory(Path.Combine(assets, "StreamingAssets", "XML"));
            // Resources and the top-level StreamingAssets files are linked from the real data. The
            // XML folder is a real one holding only the written Tutorial.xml. Its CAMERA has no
            // speed and its DELAY no seconds.
            Directory.CreateSymbolicLink(Path.Combine(assets, "Resources"), Path.Combine(real, "Resources"));
            foreach (string file in Directory.GetFiles(Path.Combine(real, "StreamingAssets")))
                File.CreateSymbolicLink(Path.Combine(assets, "StreamingAssets", Path.GetFileName(file)), file);
            File.WriteAllText(Path.Combine(assets, "StreamingAssets", "XML", "Tutorial.xml"),
                "<TUTORIAL><DATA Index=\"11\" Title=\"1\"><PAUSE Activate=\"true\"/><CAMERA Id=\"0\" Pos=\"18,0,0\"/><DELAY/><TALK Id=\"8\"/></DATA></TUTORIAL>");
            Player.DataPath = assets;
            try
            {
                var game = Tutorial();
                Assert.True(game.RunUntil(() => Step == "TutoCamera", 0.5f), Game.Screen());
                Lasts(game, "TutoCamera", 10);                  // moves at speed 1
                Assert.InRange(Camera.main.transform.position.x, 17f, 18.5f);
                // A DELAY with no seconds ends within one frame.
                Assert.InRange(Lasts(game, "TutoDelay"), 0f, 0.05f);
                TapTalk(game, 8);
                Assert.True(game.RunUntil(() => Game.State == "BRunning", 0.1f), Game.Screen());
            }
            finally
            {
                // Restored in finally so later tests read the real data even if this one fails.
                Player.DataPath = real;
            }
        }

        [Fact]
        public void SkipOnAClearedStageEndsTheTutorialAtOnce()
        {
            var game = Tutorial(cleared: true);
            Assert.True(game.RunUntil(() => Game.Screen().Contains("TextSkip=\"Skip\""), 0.5f), Game.Screen());
            Assert.True(game.Click("BtnSkip"));
            // Skip leaves the Teach screen at once, with no frame run in between.
            Assert.Equal("BRunning", Game.State);
            Assert.DoesNotContain("[TeachUI]", Game.Screen());
            float x = HeroX;
            game.Run(1);
            Assert.True(HeroX > x + 1f);                        // no longer held
        }

        [Fact]
        public void ATapBeforeTheTalkIsTypedOutDoesNotMoveOn()
        {
            var game = Tutorial();
            Assert.True(game.RunUntil(() => Game.Screen().Contains("TextTalk="), 1), Game.Screen());
            Assert.True(game.Click("TalkTouchPlease"));
            // The early tap leaves the talk step current. The tap after the full text moves on to
            // TutoCamera.
            Assert.Equal("TutoTalk", Step);
            TapTalk(game, 3);
            Assert.Equal("TutoCamera", Step);
        }

        [Fact]
        public void AStageWithoutATutorialRunsWithoutTheTeachScreen()
        {
            var game = Harness.Stage(12);
            // Stage 12 has no tutorial, so the first state after BStart is BRunning.
            Assert.True(game.RunUntil(() => Game.State != "BStart", 5), Game.Screen());
            Assert.Equal("BRunning", Game.State);
            Assert.DoesNotContain("[TeachUI]", Game.Screen());
        }

        [Fact]
        public void RetryStartsTheTutorialAgainFromItsFirstStep()
        {
            var game = Tutorial();
            TapTalk(game, 3);
            // Back brings up the screen with ButtonRetry. After the retry the tutorial starts
            // again at talk 3 on the TutoTalk step.
            game.Back();
            Assert.True(game.Click("ButtonRetry"));
            Assert.True(game.RunUntil(() => Game.State == "BTeach", 10), Game.Screen());
            Assert.True(game.RunUntil(() => Game.Screen().Contains(Talk(3)), 3), Game.Screen());
            Assert.Equal("TutoTalk", Step);
        }
    }
}
