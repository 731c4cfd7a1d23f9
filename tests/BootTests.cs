// The game boots through GameMode, loads its tables and save, and reaches the lobby.
using Host;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test boots through Harness, which points PlayerPrefs at a new folder, so every test
    /// starts from an empty save.
    /// </summary>
    public class BootTests
    {
        [Fact]
        public void StartReachesTheLobbyStartScreenWithItsVersion()
        {
            // Boot returns only after the state reaches LStart and one more frame has run, so the
            // Start screen is already drawn when it is read.
            Harness.Boot();
            Assert.True(TableManager.IsTableLoaded());
            Assert.Equal("cLevelLobby", Game.Level);
            Assert.Contains("[StartUI]", Game.Screen());
            Assert.Contains("TextVersion=\"version : ", Game.Screen());
        }

        [Fact]
        public void TapShowsTopLobbyAndExitScreens()
        {
            Harness.Lobby();
            string screen = Game.Screen();
            Assert.Contains("[TopUI] TextScoreTitle=\"Best\" TextScore=\"0\" TextGold=\"0\"", screen);
            Assert.Contains("MissionName=\"Missions\"", screen);
            Assert.Contains("[ExitUI]", screen);
            Assert.DoesNotContain("[StartUI]", screen);
        }

        [Fact]
        public void BackAsksToQuitAndCancelKeepsTheLobby()
        {
            var game = Harness.Lobby();
            game.Back();
            Assert.Contains("TextContent=\"Quit the game?\"", Game.Screen());
            // Cancel has to close the popup and leave the state at LIdle without setting Quit. The
            // second Back then shows that Confirm is the button that sets Quit.
            Assert.True(game.Click("ButtonCancle"));
            Assert.DoesNotContain("[PopupUI]", Game.Screen());
            Assert.False(game.Quit);
            Assert.Equal("LIdle", Game.State);

            game.Back();
            Assert.True(game.Click("ButtonConfirm"));
            Assert.True(game.Quit);
        }

        [Fact]
        public void TablesAnswerForTheRowsTheCodeNames()
        {
            Harness.Boot();
            Assert.Equal(3f, TableManager.ConfigTable.Get(eGameConfig.DefRunHealth));
            Assert.NotNull(TableManager.ChapterTable.FindData(100));
            Assert.NotNull(TableManager.StageTable.FindData(11));
            Assert.Equal("Quit the game?", TableManager.GetSystemString(56));
            // The same id 56 now reads from the Korean rows, so SetLanguage switches which table
            // GetSystemString answers from.
            GameMode.gameLanguage.SetLanguage(GameGlobalGeneral.eGameLanguage.Korea, true);
            Assert.Equal("게임을 종료할까요?", TableManager.GetSystemString(56));
            // The language is held on the static GameMode.gameLanguage, and tests run one at a
            // time in one process. Setting English back keeps later tests reading English strings.
            GameMode.gameLanguage.SetLanguage(GameGlobalGeneral.eGameLanguage.English, true);
        }
    }
}
