// Cheats typed in the game, the map tool's save and load, and the road simulation.
// The tool and the simulation are put into the booted game's scene, as a developer drops them into
// a playing scene: their pieces read the tables, GameMode and GameManager the game has set up.
// They are set up by host/Tools.cs, the editor's part the start's maptool/tile/.../simulate commands use.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameData;
using GameTools.TileEditor;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// The opening Return is needed before the word is typed. The first test types "gold" with
        /// no Return in front of it, and the gold stays at 0.
        /// </summary>
        static void Cheat(Game game, string word)
        {
            game.Key(KeyCode.Return);
            game.Type(word);
            game.Key(KeyCode.Return);
        }

        /// <summary>
        /// Collects every message logged while act runs. The hook is removed in finally, so an act
        /// that throws does not leave it attached for later tests.
        /// </summary>
        static List<string> Logged(System.Action act)
        {
            var logs = new List<string>();
            Application.LogCallback hook = (message, stack, type) => logs.Add(message);
            Application.logMessageReceived += hook;
            try { act(); }
            finally { Application.logMessageReceived -= hook; }
            return logs;
        }

        [Fact]
        public void GoldGamemaxAndUnknownWordsChangeTheGoldShown()
        {
            var game = Harness.Lobby();
            // Without the opening Return the word does not count as a cheat, so the gold shown
            // stays at 0.
            game.Type("gold");
            game.Key(KeyCode.Return);
            game.Key(KeyCode.Return);
            Assert.Contains("TextGold=\"0\"", Game.Screen());

            Cheat(game, "gold");
            Assert.Contains("TextGold=\"10000\"", Game.Screen());
            // An unknown word logs "Cheat Error:(warp)" and changes nothing: the gold stays at
            // 10000 and chapter 102 stays closed.
            var logs = Logged(() => Cheat(game, "warp"));
            Assert.Contains("Cheat Error:(warp)", logs);
            Assert.Contains("TextGold=\"10000\"", Game.Screen());
            Assert.False(Container.Chapter.Contains(102));

            // GameMax adds another 10000, taking the shown gold from 10000 to 20000, and opens
            // chapter 102 and stage 32.
            Cheat(game, "GameMax");
            Assert.Contains("TextGold=\"20000\"", Game.Screen());
            Assert.True(Container.Chapter.Contains(102) && Container.Stage.Contains(32));
        }

        [Fact]
        public void ChapterclearOpensTheStagesOfItsChapterAndAllclearOpensEverything()
        {
            var game = Harness.Lobby();
            // chapterclear2 opens only the stages of chapter 2 (21 and 22). Chapter 101 and stages
            // 32 and 52 stay closed until their own cheats.
            Cheat(game, "chapterclear2");
            Assert.True(Container.Stage.Contains(21) && Container.Stage.Contains(22));
            Assert.False(Container.Chapter.Contains(101) || Container.Stage.Contains(32) || Container.Stage.Contains(52));
            Cheat(game, "chapterclear5");
            Assert.True(Container.Stage.Contains(52));
            // After the chapterclear cheats, the chapter list still shows an open price of 1,000
            // gold. Two Backs return to the lobby for the next cheat.
            game.Click("GameStart");
            Assert.Contains("SlotTitle=\"2 - Desert Ruins\" StageCount=\"2\" TextOpenGold=\"1,000\"", Game.Screen());
            game.Back();
            game.Back();

            Cheat(game, "allclear");
            game.Click("GameStart");
            // After allclear no chapter shows an open price, and slot 2 can be accepted straight
            // away.
            Assert.DoesNotContain("TextOpenGold", Game.Screen());
            Assert.True(game.Click("SlotAccept2"));
            Assert.Contains("[StageUI] TextTitle=\"Ice Cave\" TextTotalCount=\"2\" SlotTitle=\"1\" SlotTitle=\"2\"", Game.Screen());
        }

        [Fact]
        public void ReloadRebuildsTheSceneOnTheSaveAndResetClearsTheSave()
        {
            var game = Harness.Lobby();
            Cheat(game, "gold");
            // The pause is sent before the reload, and the reloaded lobby shows the 10000 gold. So
            // the save the reload builds on holds the gold given just before.
            Player.SendApplicationPause(true);
            var oldMode = GameMode.Inst;

            Cheat(game, "reload");
            // A destroyed Unity object compares as false, so this checks that the reload removed
            // the old GameMode.
            Assert.False(oldMode);
            // Exactly one Game object and one GameCheat remain, so the reload does not leave a
            // second copy beside the rebuilt scene.
            Assert.Single(Player.SceneObjects(), go => go.name == "Game");
            Assert.Single(Player.SceneObjects(), go => go.GetComponent<GameCheat>() != null);
            Assert.True(game.RunUntil(() => Game.State == "LStart", 10), Game.Screen());
            game.Tap();
            Assert.Contains("TextGold=\"10000\"", Game.Screen());

            Cheat(game, "reset");
            // reset removes the "GameDataContainer" key, and the restarted lobby is back at 0
            // gold.
            Assert.False(PlayerPrefs.HasKey("GameDataContainer"));
            Assert.True(game.RunUntil(() => Game.State == "LStart", 10), Game.Screen());
            game.Tap();
            Assert.Equal("LIdle", Game.State);
            Assert.Contains("TextGold=\"0\"", Game.Screen());
        }

        /// <summary>Runs the test on the map file the tool writes, removing the file and the folders it made after.</summary>
        static void WithMapFile(System.Action<string> test)
        {
            string root = Path.Combine(Application.dataPath, "Resources", "TextAsset");
            // This is decided before the test runs. If the TextAsset folder did not exist yet, the
            // whole folder the save created is removed afterwards; otherwise only the map file is
            // deleted.
            bool made = !Directory.Exists(root);
            string file = Path.Combine(root, "Tile", "Sector2", "7_tile.bytes");
            try { test(file); }
            finally
            {
                if (made && Directory.Exists(root))
                    Directory.Delete(root, true);
                else
                    File.Delete(file);
            }
        }

        [Fact]
        public void MapToolSavesTilesEnemiesPropsAndMiscAndLoadsThemBack()
        {
            var game = Harness.Lobby();
            // Sector2 and map 7 match the Tile/Sector2/7_tile.bytes path that WithMapFile cleans
            // up.
            var tool = Tools.MapTool(game, eMapSector.Sector2, 7);
            var map = tool.pTilemap;
            // One piece of each kind is placed, in the order tile, prop, enemy, misc, each at its
            // own x so the loaded pieces can be told apart.
            var tile = Tools.Place<cObjectTile>(map, 1f, -2f, "GroundTop");
            tile.TileID = eTileType.Upper;
            tile.GetComponent<SpriteRenderer>().flipX = true;
            Tools.Place<cProps>(map, 2f, -1f).Index = 10102;
            Tools.Place<cUnitEnemy>(map, 3f, -1.25f).Index = 101;
            var misc = Tools.Place<cMisc>(map, 4f, -1.5f, "Spring");
            misc.MiscType = eMiscType.Force;
            misc.bRevolve = true;
            misc.MovementSpeed = 7f;
            game.Frame();

            WithMapFile(file =>
            {
                tool.RequestMapSave();
                Assert.True(File.Exists(file));
                // MaxPosX is read after saving so the load can be checked to restore the same
                // bound.
                float maxX = map.MaxPosX;

                tool.RequestMapLoad();
                game.Frame();
                var pieces = map.GetComponentsInChildren<cActorBase>().ToList();
                // The pieces come back in the order tile, enemy, prop, misc, not in the order they
                // were placed. That is why the x values read 1, 3, 2, 4.
                Assert.Equal(new[] { "Tile", "Enemy", "Prop", "Misc" }, pieces.Select(p => p.name));
                Assert.Equal(new[] { 1f, 3f, 2f, 4f }, pieces.Select(p => p.transform.localPosition.x));
                Assert.Equal(-1.25f, pieces[1].transform.localPosition.y);
                Assert.Equal(maxX, map.MaxPosX);

                var loadedTile = (cObjectTile)pieces[0];
                Assert.Equal(eTileType.Upper, loadedTile.TileID);
                Assert.Equal("GroundTop", loadedTile.BaseRenderer.sprite.name);
                Assert.True(loadedTile.BaseRenderer.flipX);
                Assert.Equal(101, ((cUnitEnemy)pieces[1]).Info.Index);
                Assert.Equal(10102, ((cProps)pieces[2]).Info.Index);
                var loadedMisc = (cMisc)pieces[3];
                Assert.Equal(eMiscType.Force, loadedMisc.MiscType);
                // bRot was never set before saving, so it must load as false while bRevolve loads
                // as true.
                Assert.True(loadedMisc.bRevolve && !loadedMisc.bRot);
                Assert.Equal(7f, loadedMisc.MovementSpeed);
                Assert.Equal("Spring", loadedMisc.BaseRenderer.sprite.name);
            });
        }

        [Fact]
        public void MapToolSavingNoTilesDeletesTheFileAndLoadingAMissingMapLeavesItEmpty()
        {
            var game = Harness.Lobby();
            var tool = Tools.MapTool(game, eMapSector.Sector2, 7);
            Tools.Place<cObjectTile>(tool.pTilemap, 0f, 0f, "Ground");
            game.Frame();

            WithMapFile(file =>
            {
                tool.RequestMapSave();
                Assert.True(File.Exists(file));
                // With the map reset, saving again with no tiles removes the earlier file instead
                // of writing an empty one.
                MapSetHelper.ResetMap();
                game.Frame();
                tool.RequestMapSave();
                Assert.False(File.Exists(file));

                // A prop is placed first so the load can be seen to clear it. Loading the missing
                // map logs its path and leaves the tilemap with no pieces.
                Tools.Place<cProps>(tool.pTilemap, 1f, 0f).Index = 10101;
                var logs = Logged(() => tool.RequestMapLoad());
                game.Frame();
                Assert.Contains(logs, l => l.Contains("Tile/Sector2/7_tile"));
                Assert.Empty(tool.pTilemap.GetComponentsInChildren<cActorBase>());
            });
        }

        [Fact]
        public void SimulationSpawnsTheListedRoadsAndRespawnsOnlyWhenTheListChanges()
        {
            var game = Harness.Lobby();
            Tools.Simulate(eMapSector.Sector1, new[] { 1, 2 });
            // Nothing is spawned until game time passes.
            Assert.Empty(Tools.Roads());
            game.Run(1.1f);
            // After 1.1 s the listed roads appear in list order, followed by Road_0. The goal lies
            // between the second and third roads.
            Assert.Equal(new[] { "Road_1", "Road_2", "Road_0" }, Tools.Roads().Select(r => r.name));
            var goal = Object.FindObjectOfType<cGoal>();
            Assert.InRange(goal.transform.position.x, Tools.Roads()[1].transform.position.x, Tools.Roads()[2].transform.position.x);

            var first = Tools.Roads()[0];
            // With the list unchanged, the first road is still the same object a second later.
            game.Run(1f);
            Assert.True(first);

            // Changing the list destroys the old roads and spawns the new ones, and the goal is
            // not duplicated.
            Tools.Simulate(eMapSector.Sector1, new[] { 3, 2 });
            game.Run(1f);
            Assert.False(first);
            Assert.Equal(new[] { "Road_3", "Road_2", "Road_0" }, Tools.Roads().Select(r => r.name));
            Assert.Single(Object.FindObjectsOfType<cGoal>());
        }
    }
}
