// Chapters, stages, options and audio, language, missions, artifacts and collection.
using System.Linq;
using GameData;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests write progress straight into the Container save records (stages, chapters, missions,
    /// artifacts) and then open screens to check their marks and texts.
    /// </summary>
    public class LobbyTests
    {
        /// <summary>Whether the mark (Now, Lock, Clear, SlotNew...) under a row of the screen shown last is on.</summary>
        static bool Mark(string row, string mark) => Game.FindActive(row).transform.Find(mark).gameObject.activeSelf;

        /// <summary>
        /// The whole screen dump goes into the failure message, so a miss shows what was actually
        /// drawn.
        /// </summary>
        static void Sees(string text) => Assert.True(Game.Screen().Contains(text), "missing " + text + " in\n" + Game.Screen());
        static void NotSees(string text) => Assert.False(Game.Screen().Contains(text), Game.Screen());

        /// <summary>
        /// Each option is an On/Off button pair. The chosen side stays in the Pressed state and the
        /// other returns to Normal.
        /// </summary>
        static UIButtonColor.State Toggle(string name) => Game.FindActive(name).GetComponent<UIButton>().state;

        /// <summary>
        /// The two AudioSources on GameMode are told apart by loop: the looping one plays music and
        /// the other takes one-shot effects. First throws if none matches.
        /// </summary>
        static AudioSource Bgm => GameMode.Inst.GetComponents<AudioSource>().First(s => s.loop);
        static AudioSource Sfx => GameMode.Inst.GetComponents<AudioSource>().First(s => !s.loop);

        [Fact]
        public void ChapterOpensItsStagesAndALockedOneShows114()
        {
            var game = Harness.Lobby();
            Assert.True(game.Click("GameStart"));
            Sees("[ChapterUI] TextTitle=\"Chapters\" SlotTitle=\"1 - Green Hills\"");
            // On a fresh save, chapter row 0 is current and unlocked and row 1 is locked.
            Assert.True(Mark("ChapterUI/Slot0", "Now") && !Mark("ChapterUI/Slot0", "Lock"));
            Assert.True(Mark("ChapterUI/Slot1", "Lock"));

            // Accepting a locked chapter shows system string 114 and opens no StageUI.
            Assert.True(game.Click("SlotAccept1"));
            Sees($"TextContent=\"{TableManager.GetSystemString(114)}\"");
            NotSees("[StageUI]");
            Assert.True(game.Click("PopupBlind"));

            Assert.True(game.Click("SlotAccept0"));
            // TextTotalCount is the number of stages in the first chapter.
            Sees("[StageUI] TextTitle=\"Green Hills\" TextTotalCount=\"3\"");
        }

        [Fact]
        public void StageListShowsLocksAndClearsStartsAnOpenStageAndBackCloses()
        {
            var game = Harness.Lobby();
            // Stage 11 is marked clear and stage 12 is unlocked, so row 2 stays locked. Only
            // unlocked rows get a title, which is why "3" is absent.
            Container.Stage.Get(11).bClear = true;
            Container.Stage.Add(12);
            game.Click("GameStart");
            game.Click("SlotAccept0");
            Assert.True(Mark("Slot0", "Clear") && Mark("Slot1", "Now") && Mark("Slot2", "Lock"));
            Sees("SlotTitle=\"1\" SlotTitle=\"2\"");
            NotSees("SlotTitle=\"3\"");

            // The tap on locked Slot2 is handled but starts no run, so the state stays LIdle.
            Assert.True(game.Click("Slot2"));
            Assert.Equal("LIdle", Game.State);
            Assert.True(game.Click("ButtonBack"));
            NotSees("[StageUI]");
            Sees("[ChapterUI]");

            game.Click("SlotAccept0");
            Assert.True(game.Click("Slot1"));
            // Slot1 is the open stage 12, and starting it loads cLevelGame with IN_STAGE set to
            // 12.
            Assert.True(game.RunUntil(() => Game.Level == "cLevelGame", 10), Game.Screen());
            Assert.Equal(12, GameManager.IN_STAGE);
        }

        [Fact]
        public void AClearedChapterShowsClearAndItsStagesAllClearAfterShorterChapters()
        {
            var game = Harness.Lobby();
            // All three stages of the first chapter are cleared and chapters 101 and 103 plus
            // stage 21 are unlocked. Chapter row 0 then shows Clear, and row 1 is open but not
            // clear.
            foreach (int stage in new[] { 11, 12, 13 })
            {
                Container.Stage.Add(stage);
                Container.Stage.Get(stage).bClear = true;
            }
            Container.Chapter.Add(101);
            Container.Chapter.Add(103);
            Container.Stage.Add(21);
            game.Click("GameStart");
            Assert.True(Mark("ChapterUI/Slot0", "Clear") && !Mark("ChapterUI/Slot1", "Lock") && !Mark("ChapterUI/Slot1", "Clear"));

            game.Click("SlotAccept1");
            // Only stage 21 is unlocked, so two rows show and only one has a title. AllClear stays
            // off because the chapter is not fully cleared.
            Sees("[StageUI] TextTitle=\"Desert Ruins\" TextTotalCount=\"2\" SlotTitle=\"1\" buttons: Slot0 Slot1 ButtonBack");
            Assert.False(Game.FindActive("AllClear"));
            game.Click("ButtonBack");
            // Chapters with fewer stages are opened first. The first chapter must still list all
            // three stages and turn AllClear on.
            game.Click("SlotAccept3");
            Sees("TextTotalCount=\"1\" SlotTitle=\"1\" buttons: Slot0 ButtonBack");
            game.Click("ButtonBack");
            game.Click("SlotAccept0");
            Sees("buttons: Slot0 Slot1 Slot2 ButtonBack");
            Assert.True(Mark("Slot2", "Clear"));
            Assert.True(Game.FindActive("AllClear"));
        }

        [Fact]
        public void OptionTogglesPersistAcrossARestartAndOpenLanguageCreatorAndExit()
        {
            string dir = Harness.NewPrefsDir();
            var game = Harness.Lobby(dir);
            Assert.True(game.Click("ButtonRight"));
            // BGM starts on. Each Off press must press that side and release its On partner.
            Assert.Equal(UIButtonColor.State.Pressed, Toggle("BGMOn"));
            foreach (var off in new[] { "BGMOff", "SFXOff", "VIBRATEOff", "RUNNERDESCOff" })
            {
                Assert.True(game.Click(off));
                Assert.Equal(UIButtonColor.State.Pressed, Toggle(off));
                Assert.Equal(UIButtonColor.State.Normal, Toggle(off.Replace("Off", "On")));
            }
            game.Exit();

            game = Harness.Lobby(dir);
            // After the restart, all four flags read false from the save.
            Assert.False(GameClient.SaveData.BGM_ONOFF || GameClient.SaveData.SFX_ONOFF
                || GameClient.SaveData.VIBRATE_ONOFF || GameClient.SaveData.RUNNER_DESC_ONOFF);
            game.Click("ButtonRight");
            Assert.Equal(UIButtonColor.State.Pressed, Toggle("VIBRATEOff"));
            // A single toggle writes SaveData at once, with no restart needed.
            Assert.True(game.Click("VIBRATEOn"));
            Assert.True(GameClient.SaveData.VIBRATE_ONOFF);

            Assert.True(game.Click("SlotNational"));
            Sees("[LanguageUI]");
            // Back closes Language and then Creator, each time returning to Option, whose SlotExit
            // asks the quit question (string 56).
            game.Back();
            Assert.True(game.Click("SlotCreator"));
            Sees("[CreatorUI]");
            game.Back();
            Assert.True(game.Click("SlotExit"));
            Sees($"TextContent=\"{TableManager.GetSystemString(56)}\"");
        }

        [Fact]
        public void LanguageRelabelsEveryOpenScreenPersistsAndRefusesAnUnsupportedOne()
        {
            string dir = Harness.NewPrefsDir();
            var game = Harness.Lobby(dir);
            game.Click("ButtonRight");
            game.Click("SlotNational");
            // Confirm relabels every screen already open (Top, Start, Option and the Back label)
            // without reopening them.
            Assert.True(game.Click("Slot0"));
            Assert.True(game.Click("ButtonConfirm"));
            NotSees("[LanguageUI]");
            Sees("[TopUI] TextScoreTitle=\"최고 기록\"");
            Sees("TextStart=\"시작\"");
            Sees("[OptionUI] TextTitle=\"설정\"");
            Sees("TextBack=\"뒤로\"");
            // The restart must bring the Korean labels back from the save.
            game.Exit();

            game = Harness.Lobby(dir);
            Sees("TextStart=\"시작\"");
            game.Click("ButtonRight");
            game.Click("SlotNational");
            // Slot2 is a language the game refuses. Confirm shows string 80 and keeps LanguageUI
            // open, and picking Slot1 afterwards switches back to English.
            Assert.True(game.Click("Slot2"));
            Assert.True(game.Click("ButtonConfirm"));
            Sees($"TextContent=\"{TableManager.GetSystemString(80)}\"");
            Sees("[LanguageUI]");
            game.Click("PopupBlind");
            Assert.True(game.Click("Slot1"));
            Assert.True(game.Click("ButtonConfirm"));
            Sees("TextStart=\"Start\"");
        }

        [Fact]
        public void ApplyWithoutChoosingKeepsTheCheckedLanguage()
        {
            var game = Harness.Lobby();
            game.Click("ButtonRight");
            game.Click("SlotNational");
            // On a fresh save Slot1 carries the check, and Confirm without a new choice keeps that
            // language.
            Assert.True(Mark("Slot1", "Check"));
            Assert.True(game.Click("ButtonConfirm"));
            Sees("TextStart=\"Start\"");
        }

        [Fact]
        public void ACompletedMissionPaysRewardTimesLevelAndLevelsUp()
        {
            var game = Harness.Lobby();
            var mission = Container.Mission.Get(1);
            mission.AddCount(5 + 10);   // level 1 needs 5, level 2 needs 5 x 2
            // Mission 2 is at 25 of its 100 gold, which shows as 25.0%.
            Container.Mission.Get(2).AddCount(25);
            Assert.True(game.Click("ButtonMission"));
            game.Run(1);
            Sees("SlotTitle=\"Monster Hunter\" SlotDesc=\"Defeat 5 enemies.\" SlotLv=\"Lv.1\" SlotReward=\"50\"");
            Sees("SlotTitle=\"Gold Digger\" SlotDesc=\"Collect 100 gold.\" SlotLv=\"Lv.1\" SlotReward=\"50\" SlotGauge=\"25.0%\"");

            // Each claim pays the reward times the level: 50 × 1, then 50 × 2, for 150 in all. The
            // count of 15 covers level 1 (5) and level 2 (10), so two claims go through and leave
            // level 3 with a count of 0 and no claim button.
            Assert.True(game.Click("SlotAccept0"));
            Assert.Equal(50, gScore.GetGold());
            Sees("SlotLv=\"Lv.2\" SlotReward=\"100\"");
            Assert.True(game.Click("SlotAccept0"));
            Assert.Equal(150, gScore.GetGold());
            Assert.Equal(3, mission.Level);
            Assert.Equal(0, mission.Count);
            Sees("SlotLv=\"Lv.3\" SlotReward=\"150\"");
            Assert.False(Game.FindActive("SlotAccept0"));
        }

        [Fact]
        public void AMissionAtItsTopLevelShowsMaxAndCannotBeClaimed()
        {
            var game = Harness.Lobby();
            var mission = Container.Mission.Get(4);   // needs 20, 40, 80, 120 to reach level 5 (LvMax)
            // The count fills every step to level 5, with 500 left over. After four Levelup calls
            // the row shows MAX, has no claim button and no New mark, even though count remains.
            mission.AddCount(20 + 40 + 80 + 120 + 500);
            for (int i = 0; i < 4; ++i)
                mission.Levelup();
            game.Click("ButtonMission");
            game.Run(1);
            Sees("SlotTitle=\"Jump Master\" SlotDesc=\"Jump 160 times.\" SlotLv=\"MAX\"");
            Assert.False(Game.FindActive("SlotAccept3"));
            Assert.False(Game.FindActive("Slot3").transform.Find("SlotNew").gameObject.activeSelf);
        }

        [Fact]
        public void ArtifactsAndCollectionMarkOwnedAndNewAndIteminfoStepsThroughTheRows()
        {
            var game = Harness.Lobby();
            // Adding artifact 202 and collection 302 makes them owned and new, and the Artifacts
            // total counts 1 of 7.
            Container.Artifact.Add(202);
            Container.Collection.Add(302);
            Assert.True(game.Click("ButtonArtifact"));
            game.Run(1);
            Sees("[LobbyUI] TextTitle=\"Artifacts\" TextTotalCount=\"1 / 7\"");
            // The owned row shows New and Get without Disable, and the unowned row 0 shows Disable
            // without Get.
            Assert.True(Mark("Slot1", "SlotNew") && Mark("Slot1", "SlotGet") && !Mark("Slot1", "SlotDisable"));
            Assert.True(Mark("Slot0", "SlotDisable") && !Mark("Slot0", "SlotGet"));

            // Opening the info screen clears the New flag in the save record.
            Assert.True(game.Click("Slot1"));
            Sees("[IteminfoUI] TextTitle=\"Swift Shoes\" TextDesc=\"Run 10% faster.\" buttons");
            Assert.False(Container.Artifact.Get(202).IsNew());
            // BtnRight and BtnLeft step through the rows. An unowned row shows "Not found yet".
            game.Click("BtnRight");
            Sees("TextTitle=\"Heart Stone\"");
            Sees("TextHave=\"Not found yet\"");
            game.Click("BtnLeft");
            game.Click("BtnLeft");
            game.Click("BtnLeft");
            Sees("TextTitle=\"Phoenix Feather\"");
            game.Back();
            NotSees("[IteminfoUI]");

            game.Click("ButtonRight");
            game.Run(1);
            Assert.True(game.Click("ButtonCollection"));
            game.Run(1);
            // The Collection total is a percentage, and owning the single item 302 gives 16%.
            Sees("TextTitle=\"Collection\" TextTotalCount=\"16%\"");
            Assert.True(Mark("Slot1", "SlotNew") && !Mark("Slot0", "SlotNew"));
            Assert.True(game.Click("Slot1"));
            Sees("[IteminfoUI] TextTitle=\"Crystal Shard\" TextDesc=\"Collected 16%\" buttons");
            Assert.False(Container.Collection.Get(302).IsNew());
            game.Click("BtnLeft");
            game.Click("BtnLeft");
            Sees("TextTitle=\"Mystic Orb\"");
        }

        [Fact]
        public void BgmAndSoundEffectsPlayOnAudioSourcesAndObeyTheToggles()
        {
            string dir = Harness.NewPrefsDir();
            var game = Harness.Lobby(dir);
            // The lobby loops Sector1 on the music source, and a button tap plays UiSelect as a
            // one-shot.
            Assert.True(Bgm.isPlaying);
            Assert.Equal("Sector1", Bgm.clip.name);
            game.Click("ButtonRight");
            Assert.Equal("UiSelect", Sfx.lastOneShotClip.name);
            game.Click("BGMOff");
            Assert.False(Bgm.isPlaying);
            game.Click("BGMOn");
            Assert.True(Bgm.isPlaying);

            // With SFX off, claiming the reward still pays 50 gold. lastOneShotClip stays at the
            // earlier UiSelect, so no Gold clip was played.
            game.Click("SFXOff");
            game.Click("BGMOff");
            Container.Mission.Get(1).AddCount(5);
            game.Back();
            game.Click("ButtonMission");
            game.Run(1);
            Assert.True(game.Click("SlotAccept0"));
            Assert.Equal(50, gScore.GetGold());
            Assert.Equal("UiSelect", Sfx.lastOneShotClip.name);
            game.Exit();

            game = Harness.Lobby(dir);
            // BGM off survives the restart. With SFX back on, the claim plays the Gold clip.
            Assert.False(Bgm.isPlaying);
            game.Click("ButtonRight");
            game.Click("SFXOn");
            Container.Mission.Get(2).AddCount(100);
            game.Back();
            game.Click("ButtonMission");
            game.Run(1);
            Assert.True(game.Click("SlotAccept1"));
            Assert.Equal("Gold", Sfx.lastOneShotClip.name);
        }
    }
}
