// Costume, score history, Present, Creator/Exit/Back, Inven and Bag, the Top bar.
// Gold and totals are given through gScore, the save container a finished run writes to.
using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests reach each screen by clicking named buttons and then read the text dump from
    /// Game.Screen. Gold, scores and totals are set in gScore without playing a run.
    /// </summary>
    public class LobbyScreensTests
    {
        /// <summary>
        /// A name counts as shown only when FindActive returns an object, so hidden rows and marks
        /// read false.
        /// </summary>
        static bool Shown(string name) => Game.FindActive(name) != null;

        static string Sys(int id) => TableManager.GetSystemString(id);

        /// <summary>
        /// Reads the sprite name of the lobby hero with the given style, and the tests compare its
        /// prefix to see which skin is on. First throws when no lobby hero has that style.
        /// </summary>
        static string HeroSprite(int style) => Player.SceneObjects().Select(go => go.GetComponent<cUnitHeroLobby>())
            .First(h => h != null && h.Info.Style == style).BaseRenderer.sprite.name;

        /// <summary>
        /// The SlotNow child of a costume row is the worn mark for the hero whose tab is open.
        /// </summary>
        static bool Worn(string slot) => Game.FindActive("CostumeUI/" + slot).transform.Find("SlotNow").gameObject.activeSelf;

        /// <summary>
        /// The lobby panel's local position shows whether it has slid aside for a depth screen. It
        /// reads 720 on x while Bag is open and zero once it has slid back.
        /// </summary>
        static Vector3 LobbyPos => UiManager.Instance.GetUI(eUiID.Lobby).transform.localPosition;

        [Fact]
        public void CostumeTabsBuyWhenGoldAllowsAndEquipReskinsTheLobbyHero()
        {
            var game = Harness.Lobby();
            Assert.True(game.Click("ButtonCostume"));
            Assert.Contains("SlotTitle=\"Classic Flash\" SlotDesc=\"500\" SlotDesc=\"2,000\"", Game.Screen());
            Assert.True(game.Click("HeroCostume2"));
            Assert.Contains("SlotTitle=\"Classic Ranger\" SlotDesc=\"800\"", Game.Screen());
            game.Click("HeroCostume1");

            // A fresh save has 0 gold, so tapping an unowned costume only shows system string 127
            // and buys nothing, and costume 1002 stays absent from the container.
            Assert.True(game.Click("Slot1"));
            Assert.Contains("TextContent=\"" + Sys(127) + "\"", Game.Screen());
            Assert.Null(GameData.Container.Costume.Get(1002));
            game.Click("PopupBlind");

            // 600 gold covers the 500 price, which leaves the 100 that the next asserts read in
            // gScore and in the top bar. Buying does not reskin the hero, which still shows
            // Flash01.
            gScore.SetScore(eGameScore.GameGold, 600);
            game.Click("Slot1");
            Assert.Equal(100, gScore.GetGold());
            Assert.Contains("TextContent=\"" + string.Format(Sys(138), "Red Flash") + "\"", Game.Screen());
            Assert.Contains("TextGold=\"100\"", Game.Screen());
            Assert.StartsWith("Flash01_", HeroSprite(0));
            game.Click("PopupBlind");

            // A second tap on the now owned row equips it and costs nothing. The extra frame lets
            // the hero redraw as Flash02, while the other hero keeps Ranger01.
            game.Click("Slot1");
            game.Frame();
            Assert.StartsWith("Flash02_", HeroSprite(0));
            Assert.StartsWith("Ranger01_", HeroSprite(1));
            Assert.True(Worn("Slot1"));
            Assert.Equal(100, gScore.GetGold());
        }

        [Fact]
        public void WornCostumeMarkStaysWithItsHeroAndSurvivesARestart()
        {
            string dir = Harness.NewPrefsDir();
            var game = Harness.Lobby(dir);
            gScore.SetScore(eGameScore.GameGold, 500);
            game.Click("GameCostume");
            Assert.True(Worn("Slot0") && !Worn("Slot1"));    // the default costume, on a fresh save
            game.Click("Slot1");
            game.Click("PopupBlind");
            game.Click("Slot1");
            Assert.Equal(0, gScore.GetGold());
            Assert.True(Worn("Slot1") && !Worn("Slot0"));
            // Switching to the second hero's tab moves the worn mark to that hero's own costume,
            // Slot0.
            game.Click("HeroCostume2");
            Assert.True(Worn("Slot0") && !Worn("Slot1"));
            // Exit followed by Lobby with the same folder acts as a restart, so the bought and
            // worn costume below must come from the save.
            game.Exit();

            game = Harness.Lobby(dir);
            Assert.StartsWith("Flash02_", HeroSprite(0));
            game.Click("GameCostume");
            Assert.Contains("TextTotalCount=\"3 / 9\"", Game.Screen());
            Assert.True(Worn("Slot1") && !Worn("Slot0"));
            // The costume is already owned and worn, so another tap opens no popup and leaves gold
            // at 0.
            game.Click("Slot1");
            Assert.DoesNotContain("[PopupUI]", Game.Screen());
            Assert.Contains("TextGold=\"0\"", Game.Screen());
        }

        [Fact]
        public void HistoryShowsEveryScoreTotalWithTimesAsMinutesAndSeconds()
        {
            var game = Harness.Lobby();
            gScore.SetScore(eGameScore.GameScore, 12345);
            // Play time is stored as seconds times DEF_DIV_10_7, so 754 seconds is 12 minutes 34
            // seconds and shows as 12:34.
            gScore.SetScore(eGameScore.RunningTime, 754 * GameTBL.cNumberBase.DEF_DIV_10_7);
            gScore.SetScore(eGameScore.Jump, 42);
            Assert.True(game.Click("ButtonGameInfo"));
            string screen = Game.Screen();
            Assert.Contains("SlotTitle=\"Score\" SlotDesc=\"12,345\"", screen);
            Assert.Contains("SlotTitle=\"Play Time\" SlotDesc=\"12:34\"", screen);
            Assert.Contains("SlotTitle=\"Jumps\" SlotDesc=\"42\"", screen);
            // Each GameScoreTable row gives one SlotTitle, so the number of split pieces minus one
            // must equal the row count.
            Assert.Equal(TableManager.GameScoreTable.Count(), screen.Split("SlotTitle=").Length - 1);
            game.Click("Blind");
            Assert.DoesNotContain("[HistroyUI]", Game.Screen());
        }

        [Fact]
        public void PresentGrantsGoldWhenItsTimerAllowsAndRestartsIt()
        {
            string dir = Harness.NewPrefsDir();
            Harness.Boot(dir).Exit();
            // The present deadline is stored as DateTime ticks under ClientTimer_Present. It is
            // written between two boots, and setting it a minute in the past makes the gift ready
            // at the next lobby.
            PlayerPrefs.SetString("ClientTimer_Present", DateTime.Now.AddMinutes(-1).Ticks.ToString());
            var game = Harness.Lobby(dir);
            Assert.False(Shown("TextPresentRetry"));

            Assert.True(game.Click("ButtonPresent"));
            Assert.Contains("[PresentUI] TextGold=\"100\"", Game.Screen());
            Assert.Contains("TextGold=\"100\"", Game.Screen());
            // Claiming restarts the timer at about 30 minutes, so a few seconds later it reads
            // 29:5x.
            Assert.Contains("TextPresentRetry=\"29:5", Game.Screen());
            game.Click("Blind");
            // While the timer runs, the Present button opens nothing and pays nothing, so gold
            // stays at 100.
            game.Click("ButtonPresent");
            Assert.DoesNotContain("[PresentUI]", Game.Screen());
            Assert.Equal(100, gScore.GetGold());
            game.Exit();

            long deadline = long.Parse(PlayerPrefs.GetString("ClientTimer_Present"));
            Assert.InRange(new TimeSpan(deadline - DateTime.Now.Ticks).TotalMinutes, 29, 30);
            PlayerPrefs.SetString("ClientTimer_Present", DateTime.Now.AddSeconds(-1).Ticks.ToString());
            // The deadline was moved a second into the past, so this claim pays another 100 for
            // 200 in all and restarts the timer again.
            game = Harness.Lobby(dir);
            game.Click("ButtonPresent");
            Assert.Equal(200, gScore.GetGold());
            Assert.Contains("TextPresentRetry=\"29:5", Game.Screen());
        }

        [Fact]
        public void BackAndTheExitIconCloseDepthScreensAndSlideTheLobbyBack()
        {
            var game = Harness.Lobby();
            Assert.True(Shown("IconOption"));
            // ButtonRight opens OptionUI and Creator opens on top of it, so Back closes only
            // Creator.
            Assert.True(game.Click("ButtonRight"));
            Assert.True(game.Click("SlotCreator"));
            Assert.Contains("[CreatorUI] TextTitle=\"" + Sys(31) + "\"", Game.Screen());
            Assert.True(Shown("IconClose") && Shown("ButtonBottom"));
            game.Back();
            Assert.DoesNotContain("[CreatorUI]", Game.Screen());
            Assert.Contains("[OptionUI]", Game.Screen());
            Assert.True(game.Click("ButtonBottom"));
            Assert.DoesNotContain("[OptionUI]", Game.Screen());
            Assert.True(Shown("IconOption") && !Shown("ButtonBottom"));

            game.Click("ButtonBag");
            game.Run(1);
            // Run(1) lets the slide finish before the position is read.
            Assert.Equal(720f, LobbyPos.x);
            Assert.True(Shown("IconBack") && Shown("ButtonBottom"));
            game.Back();
            game.Run(1);
            // With Bag open, Back slides the lobby home and closes Bag instead of asking to quit.
            Assert.Equal(Vector3.zero, LobbyPos);
            Assert.False(Shown("BagUI"));
            Assert.DoesNotContain("[PopupUI]", Game.Screen());
        }

        [Fact]
        public void InvenAndBagOpenFromTheirLobbyButtonsWithTheirRows()
        {
            var game = Harness.Lobby();
            Assert.True(game.Click("ButtonInven"));
            Assert.Contains("[InvenUI] buttons: Panel Slot0 Slot1 Slot2 Slot3 Slot4", Game.Screen());
            // ButtonInven toggles the screen closed, and tapping its Panel closes it as well.
            game.Click("ButtonInven");
            Assert.DoesNotContain("[InvenUI]", Game.Screen());
            game.Click("ButtonInven");
            game.Click("InvenUI/Panel");
            Assert.DoesNotContain("[InvenUI]", Game.Screen());

            Assert.True(game.Click("ButtonBag"));
            Assert.Contains("TextTitle=\"" + Sys(67) + "\"", Game.Screen());
            int rows = TableManager.ShopTable.Count();
            // There is one Bag row per ShopTable row: rows 0 to count-1 are shown and the row past
            // the end is not.
            Assert.True(Enumerable.Range(0, rows).All(i => Shown("BagUI/Slot" + i)) && !Shown("BagUI/Slot" + rows));
        }

        [Fact]
        public void TopBarShowsBestScoreAndGoldAndOpensCostumeAndHistory()
        {
            var game = Harness.Lobby();
            gScore.SetBestScore(eGameScore.GameScore, 4321);
            gScore.SetScore(eGameScore.GameGold, 1500);
            // The frame lets the top bar pick up the new values. The best score is shown with a
            // comma and gold is not.
            game.Frame();
            Assert.Contains("[TopUI] TextScoreTitle=\"Best\" TextScore=\"4,321\" TextGold=\"1500\"", Game.Screen());

            // Screens opened from the top bar stack up. Back closes Costume, then History, and the
            // quit question (string 56) comes only when none is left.
            Assert.True(game.Click("GameScore"));
            Assert.True(game.Click("GameCostume"));
            Assert.Contains("[HistroyUI]", Game.Screen());
            Assert.Contains("[CostumeUI]", Game.Screen());
            game.Back();
            Assert.DoesNotContain("[CostumeUI]", Game.Screen());
            Assert.Contains("[HistroyUI]", Game.Screen());
            game.Back();
            Assert.DoesNotContain("[HistroyUI]", Game.Screen());
            game.Back();
            Assert.Contains("TextContent=\"" + Sys(56) + "\"", Game.Screen());
        }
    }
}
