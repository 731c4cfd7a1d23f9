// A stage starts from the lobby, the hero runs, jumps and acts, changes class,
// picks things up and takes hits. Stage 12 (roads 0, 1, 2) and 13 (roads 0, 2, 3) of chapter 1.
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test starts a fresh stage and drives it with taps, presses and clicks on HUD buttons.
    /// Props, enemies and traps are spawned next to the hero through Place, and the tests then
    /// check the hero's state, the GameManager scores and the HUD text.
    /// </summary>
    public class StageTests
    {
        static cUnitHero Hero => Object.FindObjectOfType<cUnitHero>();
        static GameManager Manager => noMonoSingleton<GameManager>.Instance;
        static float X => Hero.transform.position.x;

        /// <summary>Starts the stage and waits for the run; slot 1-4 picks the hero class on the HUD.</summary>
        static Game Run(int stage = 12, int slot = 1)
        {
            var game = Harness.Stage(stage);
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 5), Game.Screen());
            if (slot > 1)
                Assert.True(game.Click("ChangerSlot" + slot));
            return game;
        }

        /// <summary>Places a road object (prop, enemy, trap) with its table row dx ahead of the hero.</summary>
        static T Place<T>(string template, int index, float dx, float? y = null) where T : cActorBase
        {
            // The object comes from the named template and takes the given table row as its Index.
            // It is set at the hero's x plus dx and at the given y or the hero's own, always with
            // z 0.
            var actor = ObjectManager.SpawnObject<T>(template);
            actor.Index = index;
            actor.transform.position = new Vector3(X + dx, y ?? Hero.transform.position.y, 0f);
            return actor;
        }

        /// <summary>
        /// Only active SlotIcon sprites under the HUD are listed, so an ended buff drops out of the
        /// result.
        /// </summary>
        static string[] BuffSlots() => Object.FindObjectOfType<UiGamemain>().GetComponentsInChildren<UISprite>(false)
            .Where(s => s.name == "SlotIcon").Select(s => s.spriteName).ToArray();

        /// <summary>
        /// Assert.Single fails unless exactly one slot shows the selected mark; the name returned
        /// is that slot's parent.
        /// </summary>
        static string Selected() => Assert.Single(Object.FindObjectOfType<UiGamemain>().GetComponentsInChildren<UISprite>(false)
            .Where(s => s.name == "ChangerSlotOn")).transform.parent.name;

        /// <summary>
        /// A name followed by "(" also counts, so spawned copies are counted; destroyed entries are
        /// skipped by the null test.
        /// </summary>
        static int Active(string name) => UnityEngine.StandIn.Player.SceneObjects().Count(g => g && g.activeInHierarchy && (g.name == name || g.name.StartsWith(name + "(")));

        [Fact]
        public void StageStartsWithTheCountdownThenTheHudAndTheHeroRunsByItself()
        {
            var game = Harness.Stage(12);
            // The countdown shows "Ready" before the HUD, and "Go!" after 1.1 s.
            Assert.Contains("[RunBeginUI] TextStage=\"Green Hills .2\" RunningCount=\"Ready\"", Game.Screen());
            game.Run(1.1f);
            Assert.Contains("RunningCount=\"Go!\"", Game.Screen());
            Assert.True(game.RunUntil(() => Game.State == "BRunning", 2));
            game.Frame();
            string screen = Game.Screen();
            Assert.DoesNotContain("[RunBeginUI]", screen);
            // The pattern allows any single-digit gold and needs more than a minute left on the
            // clock.
            Assert.True(System.Text.RegularExpressions.Regex.IsMatch(screen, "\\[GameMainUI\\] TextStar=\"0\" TextGold=\"\\d\" TextKey=\"x0\" TextHealth=\"x3\" TextRunningTime=\"01:\\d\\d\""), screen);
            float x = X;
            game.Run(1f);
            // In one second with no input the hero runs more than 4 units and is still on the
            // ground.
            Assert.True(X > x + 4f && Hero.bGrounded, "x " + X);
        }

        [Fact]
        public void TapJumpsUpToTheHerosCountAndHoldingRunsTheHelpersAction()
        {
            var game = Run(12, 3);
            // Three taps 0.1 s apart with the Jumper class, but the jump count and the Jump score
            // both stop at 2.
            game.Tap();
            game.Run(0.1f);
            game.Tap();
            game.Run(0.1f);
            game.Tap();
            Assert.Equal(2, Hero.JumpNow);
            Assert.Equal(2, Manager.GetScore(eGameScore.Jump));
            Assert.True(Hero.Physics.velocity.y > 0f);

            Assert.True(game.Click("ChangerSlot4"));
            game.Frame();
            // Switching to slot 4 in mid-air holds the fall at -0.5 and shows GlideFX.
            Assert.Equal(-0.5f, Hero.Physics.velocity.y, 3);
            Assert.Equal(1, Active("GlideFX"));
            Assert.True(game.RunUntil(() => Hero.bGrounded, 3));
            game.Press();
            // Holding on the ground lowers the hero's y scale to 0.65 and makes no jump; releasing
            // puts it back to 1.
            Assert.Equal(0.65f, Hero.transform.localScale.y, 3);
            Assert.Equal(0, Hero.JumpNow);
            game.Release();
            Assert.Equal(1f, Hero.transform.localScale.y, 3);
            Assert.Equal(2, Manager.GetScore(eGameScore.Jump));
        }

        [Fact]
        public void FlashBoostsItsSpeedAndClimbsTheBlockItJumpsAgainst()
        {
            var game = Run(13);
            // 1.2 × 1.25 = 1.5 is the starting speed of the default class on stage 13.
            Assert.Equal(1.2f * 1.25f, Manager.ArrivedSpeed, 3);
            Assert.True(game.RunUntil(() => X >= 15.5f, 5));
            game.Tap();
            // The tap at x 15.5 meets a block; the climb shows as AirExplodeFX with bWall set and
            // the hero moving up.
            Assert.True(game.RunUntil(() => Active("AirExplodeFX") > 0, 2), "no climb at x " + X);
            Assert.True(Hero.bWall && Hero.Physics.velocity.y > 0f);
            Assert.True(game.RunUntil(() => X > 26f, 2), "stuck at x " + X);
        }

        [Fact]
        public void ChangerSlotsChangeTheClassSpeedAndJumpAndCountTheChange()
        {
            var game = Run();
            Assert.Equal("ChangerSlot1", Selected());
            Assert.True(game.Click("ChangerSlot3"));
            Assert.Equal("ChangerSlot3", Selected());
            Assert.Equal((int)eRunnerStyle.Jumper, Hero.Info.Style);
            // Jumper uses speed 1 and jump force 8; switching to slot 2 gives a jump force of 7.5.
            Assert.Equal(1f, Manager.ArrivedSpeed, 3);
            Assert.Equal(8f, Hero.JumpForce);
            Assert.True(Hero.InState("HeroJumper") && !Hero.InState("HeroFlash"));
            Assert.Equal(1, Manager.GetScore(eGameScore.Change));
            // The HUD touch is not a jump, and the class already on counts no change.
            Assert.Equal(0, Hero.JumpNow);
            // Clicking the class that is already on leaves the change count at 1.
            Assert.True(game.Click("ChangerSlot3"));
            Assert.Equal(1, Manager.GetScore(eGameScore.Change));
            Assert.True(game.Click("ChangerSlot2"));
            Assert.Equal(2, Manager.GetScore(eGameScore.Change));
            Assert.Equal(7.5f, Hero.JumpForce);
        }

        [Fact]
        public void GoldKeysBoxesAndStarsFillTheHudAndScores()
        {
            // Road 1 starts at x 12: gold at 9-12, a key at 14, a box at 16, a star at 17.5.
            var game = Run();
            // The box count is read before the run goes on, so that only this box is counted.
            int boxes = Manager.BoxOpen;
            Assert.True(game.RunUntil(() => X > 13f, 3));
            Assert.Contains("TextGold=\"4\" TextKey=\"x0\"", Game.Screen());
            Assert.True(game.RunUntil(() => X > 15f, 2));
            Assert.Contains("TextKey=\"x1\"", Game.Screen());
            Assert.True(game.RunUntil(() => X > 16.5f, 2));
            // The box spends the key; it may give a key back (and a buff) by chance.
            Assert.Equal(boxes + 1, Manager.BoxOpen);
            Assert.InRange(Manager.Key, 0, 1);
            Assert.Contains("TextKey=\"x" + Manager.Key + "\"", Game.Screen());
            long score = Manager.GetScore(eGameScore.GameScore);
            Assert.True(game.RunUntil(() => X > 18f, 2));
            // A star adds 10, or 20 while BuffStarBoost is on from the box.
            Assert.Equal(score + (Hero.InState("BuffStarBoost") ? 20 : 10), Manager.GetScore(eGameScore.GameScore));
            Assert.Contains("TextStar=\"" + GameHelper.Local.NumberBreak(Manager.GetScore(eGameScore.GameScore)) + "\"", Game.Screen());
            // The box and the star leave the gold at 4.
            Assert.Equal(4, Manager.GetScore(eGameScore.GameGold));
        }

        [Fact]
        public void AllEightBuffsStartShowInTheirSlotsActAndEnd()
        {
            // Stage 13: road 2's block at x 25 stops a hero that does not jump; its enemy at 19 is passed.
            var game = Run(13);
            string[] names = { "BuffShield", "BuffTransparent", "BuffStarBoost", "BuffGoldBoost", "BuffMoveBoost", "BuffMagnet", "BuffIncreaseTime", "BuffJumper" };
            long items = Manager.GetScore(eGameScore.Items);
            for (int i = 0; i < 8; i++)
                Place<cProps>("Prop", 10150 + i, 0.5f + 0.25f * i);
            var gold = Place<cProps>("Prop", 10101, 2.5f, 0.5f);
            Assert.True(game.RunUntil(() => names.All(Hero.InState), 1), string.Join(",", names.Where(Hero.InState)));
            // Ordered by the names list, the slots must match it exactly, so each buff shows one
            // slot.
            Assert.Equal(names, BuffSlots().OrderBy(n => System.Array.IndexOf(names, n)));
            Assert.Equal(items + 8, Manager.GetScore(eGameScore.Items));
            Assert.Equal(LayerMask.NameToLayer("Transparent"), Hero.gameObject.layer);
            // The move boost gives 1.5 × 1.5 = 2.25, the jump boost 7.5 × 1.3 = 9.75, and the time
            // scale drops to 0.65 × 1.05 = 0.6825.
            Assert.Equal(1.5f * 1.5f, Manager.ArrivedSpeed, 2);
            Assert.Equal(7.5f * 1.3f, Hero.JumpForce, 3);
            Assert.Equal(0.65f * 1.05f, Time.timeScale, 3);
            Assert.Matches("TextIncreaseLimit=\"\\+\\d\\d\"", Game.Screen());
            Assert.Equal(1, Active("Magnet"));
            // The gold row set 2.5 ahead at y 0.5 has to be pulled in by the magnet within one
            // second.
            Assert.True(game.RunUntil(() => !gold.gameObject.activeSelf, 1), "the magnet pulled no gold");
            long coins = Manager.GetScore(eGameScore.GameGold), score = Manager.GetScore(eGameScore.GameScore);
            // Only the two placed props are in the magnet's reach: the road's own are taken away.
            foreach (var prop in Object.FindObjectsOfType<cProps>())
                prop.gameObject.SetActive(false);
            Place<cProps>("Prop", 10111, 0.5f);
            Place<cProps>("Prop", 10102, 0.6f);
            game.Run(0.3f);
            Assert.Equal(coins + 20, Manager.GetScore(eGameScore.GameGold));
            // With both boosts on, the star and the gold prop add 20 gold and 40 score between
            // them.
            Assert.Equal(score + 20 + 20, Manager.GetScore(eGameScore.GameScore));

            // After nine more seconds only the shield is left, and speed, jump force, time scale
            // and layer are back at their base values.
            game.Run(9f);
            Assert.Equal(3, Manager.HealthPoint);
            Assert.Equal(new[] { "BuffShield" }, BuffSlots());
            Assert.Equal(new[] { "BuffShield" }, names.Where(Hero.InState));
            Assert.Equal(LayerMask.NameToLayer("Unit"), Hero.gameObject.layer);
            Assert.Equal(1.5f, Manager.ArrivedSpeed, 3);
            Assert.Equal(7.5f, Hero.JumpForce);
            Assert.Equal(1.05f, Time.timeScale, 3);
        }

        [Fact]
        public void RangerKillsBuildAComboThatMultipliesAndDropsItemsWhenAHitBreaksIt()
        {
            var game = Run(12, 2);
            Place<cUnitEnemy>("Enemy", 101, 1f, -1.2f);
            Place<cUnitEnemy>("Enemy", 101, 1.05f, -1.2f);
            // Ranger kills the two enemies placed 1 and 1.05 ahead, and the combo reaches 2.
            Assert.True(game.RunUntil(() => Manager.Combo == 2, 1));
            Assert.Equal(2, Manager.GetScore(eGameScore.KillCount));
            // The hero leaves the ground after the kills; the star is placed only after it lands
            // again.
            Assert.True(game.RunUntil(() => !Hero.bGrounded, 1) && game.RunUntil(() => Hero.bGrounded, 3));
            long score = Manager.GetScore(eGameScore.GameScore);
            var star = Place<cProps>("Prop", 10111, 0.5f);
            Assert.True(game.RunUntil(() => !star.gameObject.activeSelf, 1));
            // The star's 10 is multiplied by the combo of 2.
            Assert.Equal(score + 2 * 10, Manager.GetScore(eGameScore.GameScore));

            Place<cMisc>("Trap", 0, 0.5f, -1.35f);
            Assert.True(game.RunUntil(() => Manager.HealthPoint == 2, 1), "x " + X);
            // The trap hit resets the combo, keeps 2 as the combo score and leaves two items in
            // the scene.
            Assert.Equal(0, Manager.Combo);
            Assert.Equal(2, Manager.GetScore(eGameScore.Combo));
            Assert.Equal(2, Object.FindObjectsOfType<cObjectItem>().Length);
        }

        [Theory]
        [InlineData("Enemy")]
        [InlineData("Trap")]
        [InlineData("Shot")]
        public void AnEnemyATrapOrAShotCostsHealthSlowsAndKnocksTheHeroBack(string hazard)
        {
            var game = Run();
            if (hazard == "Trap")
                Place<cMisc>("Trap", 0, 1f, -1.35f);
            else
            {
                // A Shot uses row 103 placed 3 ahead; Enemy uses row 101 placed 1 ahead. One frame
                // runs before the projectile is spawned.
                var enemy = Place<cUnitEnemy>("Enemy", hazard == "Shot" ? 103 : 101, hazard == "Shot" ? 3f : 1f, -1.2f);
                game.Frame();
                if (hazard == "Shot")
                    ObjectManager.SpawnProjectileByUnit(enemy);
            }
            Assert.True(game.RunUntil(() => Manager.HealthPoint < 3, 1), "x " + X);
            Assert.Contains("TextHealth=\"x2\"", Game.Screen());
            // Knockback means a backward velocity, a speed below 0.5 and SpawnComplete cleared.
            Assert.True(Hero.Physics.velocity.x < 0f && Manager.NowSpeed < 0.5f && !Hero.SpawnComplete);
            // Only the shot leaves a HitFX.
            Assert.Equal(hazard == "Shot" ? 1 : 0, Active("HitFX"));
            // Blinking, the hero takes no second hit.
            Place<cMisc>("Trap", 0, 0.5f, -1.35f);
            game.Run(1f);
            Assert.Equal(2, Manager.HealthPoint);
        }

        [Fact]
        public void TheRangersShieldBlocksAShotAndTheShieldBuffOneHit()
        {
            var game = Run(12, 2);
            game.Run(1.1f);
            var shooter = Place<cUnitEnemy>("Enemy", 103, 3f, -1.2f);
            game.Frame();
            ObjectManager.SpawnProjectileByUnit(shooter);
            // The Ranger's block shows GuardYellowFX and costs no health.
            Assert.True(game.RunUntil(() => Active("GuardYellowFX") > 0, 1), "no block");
            Assert.Equal(3, Manager.HealthPoint);

            game = Run();
            // Row 10150 gives BuffShield, as in the eight-buff test, and the enemy behind it hits
            // the hero.
            Place<cProps>("Prop", 10150, 0.5f);
            Place<cUnitEnemy>("Enemy", 101, 1.5f, -1.2f);
            // SpawnComplete is cleared by the hit, yet the health stays at 3 and the shield buff
            // and its slot are gone.
            Assert.True(game.RunUntil(() => !Hero.SpawnComplete, 1));
            Assert.Equal(3, Manager.HealthPoint);
            Assert.False(Hero.InState("BuffShield"));
            Assert.Empty(BuffSlots());
        }
    }
}
