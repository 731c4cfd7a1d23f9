// Starts the game the way host/ does, each test with its own PlayerPrefs folder.
using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Harness
    {
        public static string NewPrefsDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "runner-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Boots into the lobby's Start screen with the given (or a fresh) save folder.</summary>
        public static Game Boot(string prefsDir = null)
        {
            prefsDir ??= NewPrefsDir();
            Environment.SetEnvironmentVariable("GAME_PREFS_DIR", prefsDir);
            Environment.SetEnvironmentVariable("GAME_CLOUD_DIR", Path.Combine(prefsDir, "cloud"));
            // As in a new process, no run state (speed, hero) is left in GameManager by the test before.
            typeof(noMonoSingleton<GameManager>).GetField("m_Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            var game = new Game();
            Assert.True(game.RunUntil(() => Game.State == "LStart", 15), "no lobby: " + Game.Screen());
            game.Frame();
            return game;
        }

        /// <summary>Boots and taps past the Start screen into the lobby.</summary>
        public static Game Lobby(string prefsDir = null)
        {
            var game = Boot(prefsDir);
            game.Tap();
            Assert.True(game.RunUntil(() => Game.State == "LIdle", 5), Game.Screen());
            return game;
        }

        /// <summary>
        /// Unlocks the stage in the save as a clear of the one before would have, then starts it
        /// from the lobby (GameStart, its chapter, its stage slot); returns at the RunBegin countdown.
        /// </summary>
        public static Game Stage(int stage, string prefsDir = null)
        {
            var game = Lobby(prefsDir);
            var chapters = new System.Collections.Generic.List<GameTBL.cChapterData>(TableManager.ChapterTable.DataTable.Values);
            int c = chapters.FindIndex(ch => ch.StageID.Contains(stage));
            int s = chapters[c].StageID.IndexOf(stage);
            if (s > 0)
            {
                GameData.Container.Stage.Add(chapters[c].StageID[s - 1]);
                GameData.Container.Stage.Get(chapters[c].StageID[s - 1]).bClear = true;
            }
            GameData.Container.Chapter.Add(chapters[c].iIndex);
            GameData.Container.Stage.Add(stage);
            Assert.True(game.Click("GameStart") && game.Click("SlotAccept" + c) && game.Click("Slot" + s), Game.Screen());
            Assert.True(game.RunUntil(() => Game.State == "BStart", 10), Game.Screen());
            return game;
        }
    }
}
