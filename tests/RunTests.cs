/*
 * Runs a game session end to end through scripted steps. Each test opens the game, drives it with
 * Run commands (clicks, keys, touches, swipes, tilts, waits, contacts), then asserts on the
 * player, UI texts, saved PlayerPrefs and static fields of the generator, player and power-up
 * classes. Because so much of that state is static, tests write fields such as pwrSpawnCount,
 * forMedRun or bonusCountDown directly to steer what happens next. Wait lengths sit just past the
 * thresholds being asserted, for example 2.1 seconds for a clock reading of 00:02.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Env = FloorGenerator_TORRILIN.Environments;

namespace MustDash.Tests
{
    public class RunTests : GameTest
    {
        /// <summary>
        /// The generator is looked up anew on every access, so after a scene reload it resolves to
        /// the new scene's script.
        /// </summary>
        static FloorGenerator_TORRILIN Generator => Script<FloorGenerator_TORRILIN>("FloorGenerator");

        [Fact]
        public void Play_starts_the_run_the_clock_and_tiles_that_follow_environment_and_level()
        {
            // Every environment's level is set to 3 before the scene opens, so the coin material
            // check below, difTex[2], holds whichever environment the run starts in.
            foreach (string level in new[] { "mountLvl", "sandLvl", "grassLvl", "snowLvl" })
                PlayerPrefs.SetInt(level, 3);
            OpenGame();
            // While the menu shows, two seconds pass with the clock still at 00:00 and the player
            // still at x 0.
            Run("wait 2");
            Assert.Equal("00:00", TextOf("Time"));
            Assert.Equal(0f, Player.transform.position.x);

            // Waiting 2.1 rather than 2 seconds lets the clock complete its second tick, so it
            // reads 00:02.
            Run("click Play", "wait 2.1");

            Assert.Null(GameObject.Find("Menu"));
            Assert.Equal("00:02", TextOf("Time"));
            Assert.True(Player.transform.position.x > 120f);
            // The first tile lies a quarter turn from the runner, as each leg's first tile does.
            Assert.Equal(0f, (GameObject.Find("floorPiece_1").transform.forward - Vector3.forward).magnitude, 4);
            WaitFor("Coins");
            WaitFor("enemy");
            // Enemies must all lie more than 15 units past the first tile, which keeps the run-up
            // free of obstacles.
            float runUpEnd = GameObject.Find("floorPiece_First").transform.position.x + 15f;
            Assert.All(GameObject.FindGameObjectsWithTag("enemy"), e => Assert.True(e.transform.position.x > runUpEnd));
            Transform tile = GameObject.Find("floorPiece_3").transform;
            // The third tile's floor must use, by reference, the texture indexed by the current
            // environment.
            Assert.Same(Generator.textures[(int)FloorGenerator_TORRILIN.curEnv], tile.Find("Floor").GetComponent<Renderer>().material.GetTexture("_MainTex"));
            Assert.True(tile.position.x > 150f);
            GameObject coin = GameObject.FindGameObjectWithTag("Coins");
            Assert.Same(coin.GetComponent<Coins_Rotation_TORRILIN>().difTex[2], coin.GetComponent<Renderer>().sharedMaterial);
        }

        [Fact]
        public void Steering_by_keys_and_touch_sides_and_swipes_to_jump_until_landing_and_to_slide()
        {
            OpenGame();
            Run("click Play");
            BoxCollider box = Player.GetComponent<BoxCollider>();
            Animation animation = Player.PlayerModel.GetComponent<Animation>();

            // Holding D for 0.2 seconds moves the runner to z -6. Touching the left side for 0.4
            // seconds then carries it 12 units across to z 6, so left is positive z.
            Run("key D 0.2");
            Assert.Equal(-6f, Player.transform.position.z, 1);
            Run("touch left 0.4");
            Assert.Equal(6f, Player.transform.position.z, 1);
            // Lifting the finger is a tap: the camera still follows on that frame.
            Assert.Equal(Player.transform.position.x - 20f, Camera.main.transform.position.x, 2);

            // The first swipe halves the collider height to 0.5 and plays the jump. A second swipe
            // while airborne sets the upward velocity to 15. Only hitting the floor restores the
            // full-size box.
            Run("swipe up");
            Assert.Equal(0.5f, box.size.y);
            Assert.True(animation.IsPlaying("Armature|Jump"));
            Run("swipe up");
            Assert.Equal(15f, Player.GetComponent<Rigidbody>().velocity.y);
            Run("hit floor");
            Assert.Equal(Vector3.one, box.size);

            // A slide shrinks the collider to 0.6 in height, and 0.85 seconds later the box is
            // back to one.
            Run("swipe down");
            Assert.Equal(0.6f, box.size.y);
            Assert.True(animation.IsPlaying("Armature|Slide"));
            Run("wait 0.85");
            Assert.Equal(Vector3.one, box.size);
        }

        [Fact]
        public void In_tilt_mode_the_tilt_steers_and_touch_does_not()
        {
            OpenGame();
            // Clicking TouchButton before Play switches steering to tilt. A tilt of 1 for 0.2
            // seconds reaches z -6, and the touch that follows leaves z unchanged.
            Run("click TouchButton", "click Play");

            Run("tilt 1 0.2");
            Assert.Equal(-6f, Player.transform.position.z, 1);
            Run("touch left 0.4");
            Assert.Equal(-6f, Player.transform.position.z, 1);
        }

        [Fact]
        public void Pickups_add_coins_times_their_worth_and_gems_and_count_jumps_and_ducks()
        {
            OpenGame();
            // The Hard buttons for three environments are clicked before Play, and the test then
            // requires both a Gems and a Duck_end object to appear.
            Run("click SandHard", "click GrassHard", "click SnowHard", "click Play");
            WaitFor("Gems");
            WaitFor("Duck_end");

            // Duck_end is hit twice, once before any slide and once during one, yet timesDucked
            // must end at 1.
            Run("hit Coins", "hit Gems", "hit Jump_end", "hit Duck_end", "swipe down", "hit Duck_end");
            // Ducking again soon after: the first slide, stopped at Duck_end, does not end the second.
            Run("wait 0.4", "swipe down", "wait 0.5");
            // The second slide began 0.4 seconds after the first, and 0.9 seconds have passed
            // since the first began, which is beyond its 0.85-second length. A height still at 0.6
            // shows that no leftover timer from the first slide reset the box.
            Assert.Equal(0.6f, Player.GetComponent<BoxCollider>().size.y);
            // Another 0.4 seconds puts the second slide at 0.9 seconds, past 0.85, so the box must
            // be full size again.
            Run("wait 0.4");

            // One coin with no multiplier counts exactly coinWorth, both in the player's total and
            // on screen.
            Assert.Equal(FloorGenerator_TORRILIN.coinWorth, Player.curCoins);
            Assert.Equal(FloorGenerator_TORRILIN.coinWorth.ToString(), TextOf("CoinsCollected"));
            Assert.Equal("1", TextOf("GemsCollected"));
            Assert.Equal(1, Player.timesJumped);
            Assert.Equal(1, Player.timesDucked);
            Assert.Equal(Vector3.one, Player.GetComponent<BoxCollider>().size);
        }

        [Fact]
        public void Power_up_spins_slows_when_pressed_is_used_on_the_next_press_and_ends_with_its_time()
        {
            OpenGame();
            // The spawn count is reset after the scene opens and before Play, ahead of waiting for
            // a PickUp.
            FloorGenerator_TORRILIN.pwrSpawnCount = 0;
            Run("click Play");
            WaitFor("PickUp");
            Run("hit PickUp");
            UI_powerUpScript_AT power = Script<UI_powerUpScript_AT>("PowerUp");
            Assert.True(power.isSpinning);

            // The first press only slows the spin. Its cycle time grows by 0.035 or 0.085, rounded
            // to three places to absorb float error, and nothing becomes active yet.
            float cycle = power.cycleTime;
            Run("click PowerUpButton");
            Assert.Contains(System.Math.Round(power.cycleTime - cycle, 3), new[] { 0.035, 0.085 });
            Assert.False(power.isActive);
            // After five more seconds, a second press stops the spin and activates the power-up.
            Run("wait 5", "click PowerUpButton");
            Assert.False(power.isSpinning);
            Assert.True(power.isActive);

            // About ten seconds after activation the power-up ends, its UI hides and isCurPowerUp
            // clears.
            Run("wait 10.2");
            Assert.False(power.isActive);
            Assert.False(power.gameObject.activeSelf);
            Assert.False(UI_powerUpScript_AT.isCurPowerUp);
        }

        [Theory]
        [InlineData(UI_powerUpScript_AT.PowerUps.Invincible)]
        [InlineData(UI_powerUpScript_AT.PowerUps.Magnet)]
        [InlineData(UI_powerUpScript_AT.PowerUps.Multiplyer)]
        [InlineData(UI_powerUpScript_AT.PowerUps.SlowMo)]
        public void Each_power_up_works_while_used_and_is_undone_when_it_stops(UI_powerUpScript_AT.PowerUps kind)
        {
            OpenGame();
            Run("click Play");
            WaitFor("enemy");
            WaitFor("Coins");
            UI_powerUpScript_AT power = Player.pwrUI.GetComponent<UI_powerUpScript_AT>();
            // The kind is set directly, which skips the spin. The tash scale and material are
            // captured first so that restoration can be checked after StopPowerUp.
            power.curActive = kind;
            GameObject tash = PlayerMove_TORRILIN.activeTash;
            Vector3 scale = tash.transform.localScale;
            Material colour = tash.GetComponent<Renderer>().material;

            power.UsePowerUp();
            switch (kind)
            {
                case UI_powerUpScript_AT.PowerUps.Invincible:
                    Run("hit enemy");
                    Assert.False(Player.gameOver);
                    Assert.Equal(scale * 2f, tash.transform.localScale);
                    break;
                case UI_powerUpScript_AT.PowerUps.Magnet:
                    Transform coin = GameObject.FindGameObjectWithTag("Coins").transform;
                    float distance = (coin.position - Player.transform.position).magnitude;
                    // The coin is brought into contact with the Magnet. Within 0.1 seconds it must
                    // be more than five units closer to the player.
                    Run("hit Coins Magnet", "wait 0.1");
                    Assert.True((coin.position - Player.transform.position).magnitude < distance - 5f);
                    break;
                case UI_powerUpScript_AT.PowerUps.Multiplyer:
                    Run("hit Coins");
                    Assert.Equal(2 * FloorGenerator_TORRILIN.coinWorth, Player.curCoins);
                    Assert.Same(power.Golden, tash.GetComponent<Renderer>().sharedMaterial);
                    break;
                case UI_powerUpScript_AT.PowerUps.SlowMo:
                    // Slow motion halves the normal forward speed from 64 to 32.
                    Assert.Equal(32f, PlayerMove_TORRILIN.moveSpeed);
                    break;
            }

            // Whatever the kind, every static effect must be back at its default afterwards: no
            // invincibility, no magnet, a multiplier of 1, speed 64, and the original tash scale
            // and material instance.
            power.StopPowerUp();
            Assert.False(UI_powerUpScript_AT.isInvincible);
            Assert.False(UI_powerUpScript_AT.magnetActive);
            Assert.Equal(1, UI_powerUpScript_AT.multiplyer);
            Assert.Equal(64f, PlayerMove_TORRILIN.moveSpeed);
            Assert.Equal(scale, tash.transform.localScale);
            Assert.Same(colour, tash.GetComponent<Renderer>().sharedMaterial);
        }

        [Fact]
        public void Split_path_turns_into_the_next_environment_along_the_curve_and_exits_into_a_bonus_round()
        {
            foreach (string level in new[] { "mountLvl", "sandLvl", "grassLvl", "snowLvl" })
                PlayerPrefs.SetInt(level, 2);
            // A pass counted in an earlier run of this session.
            PlayerMove_TORRILIN.forMedRun = 1;
            OpenGame();
            FloorGenerator_TORRILIN.pwrSpawnCount = 0;
            Run("click Play");
            WaitFor("PickUp");
            WaitFor("SplitPath");
            Env before = FloorGenerator_TORRILIN.curEnv;
            // The environment after a left turn is the previous one in enum order, wrapping
            // around. Sand becomes Mountain, and Mountain wraps to Snow.
            Env after = before == Env.Mountain ? Env.Snow : before - 1;
            // Slow motion in use as the path is entered.
            Run("hit PickUp", "wait 3");
            UI_powerUpScript_AT power = Player.pwrUI.GetComponent<UI_powerUpScript_AT>();
            // SlowMo is forced as the current kind before the press, so the effect in use is
            // known.
            power.curActive = UI_powerUpScript_AT.PowerUps.SlowMo;
            Run("click PowerUpButton");

            Run("hit SplitPath", "hit LeftTurnTrigger");
            // Entering the split path runs at full speed 64 even with slow motion in use, and the
            // environment has already changed.
            Assert.Equal(64f, PlayerMove_TORRILIN.moveSpeed);
            Assert.Equal(after, FloorGenerator_TORRILIN.curEnv);
            Run("wait 2.6");
            // After 2.6 seconds the player sits on the LW5 object, to two decimal places.
            Assert.Equal(0f, (GameObject.FindGameObjectWithTag("LW5").transform.position - Player.transform.position).magnitude, 2);

            // Setting the countdown to 1 makes this exit lead into a bonus round.
            FloorGenerator_TORRILIN.bonusCountDown = 1;
            Run("hit ExitTriggerL");
            // After the exit the runner faces West with zero rotation.
            Assert.Equal(PlayerMove_TORRILIN.compass.West, PlayerMove_TORRILIN.playerDir);
            Assert.Equal(Vector3.zero, Player.transform.eulerAngles);
            // Although forMedRun was preset to 1, the four counters together must still total
            // exactly 1 after this pass.
            Assert.Equal(1, PlayerMove_TORRILIN.snoMedRun + PlayerMove_TORRILIN.forMedRun + PlayerMove_TORRILIN.mouMedRun + PlayerMove_TORRILIN.beaMedRun);
            Assert.Equal(after.ToString(), TextOf("Environment"));
            Run("wait 2");
            // Two seconds after the exit, slow motion applies again at speed 32.
            Assert.Equal(32f, PlayerMove_TORRILIN.moveSpeed);
            GameObject[] bonus = GameObject.FindGameObjectsWithTag("Coins").Where(c => c.name == "coin_bonus").ToArray();
            Assert.NotEmpty(bonus);
            // Bonus coins are named coin_bonus and must all lie at greater z than the player.
            Assert.All(bonus, c => Assert.True(c.transform.position.z > Player.transform.position.z));

            Run("hit ChangePoint", "wait 0.1");
            // Outfits are indexed Grass 0, Snow 1, Sand 2 and Mountain 3, which is a different
            // order from the environment enum. Exactly one outfit may be shown.
            int worn = after == Env.Grass ? 0 : after == Env.Snow ? 1 : after == Env.Sand ? 2 : 3;
            Assert.True(Player.PlayerOutfits[worn].activeSelf);
            Assert.Equal(1, Player.PlayerOutfits.Count(o => o.activeSelf));
            // These tags are indexed by environment value: Mountain 0, Sand 1, Grass 2, Snow 3. At
            // ChangePoint the old environment's tiles are gone and the new one's exist.
            string[] tileTags = { "MountainTile", "BeachTile", "ForestTile", "SnowTile" };
            Assert.Empty(GameObject.FindGameObjectsWithTag(tileTags[(int)before]));
            Assert.NotEmpty(GameObject.FindGameObjectsWithTag(tileTags[(int)after]));
            // Once the power-up's time runs out its UI hides and the speed returns to 64.
            Run("wait 9.5");
            Assert.False(power.gameObject.activeSelf);
            Assert.False(UI_powerUpScript_AT.isCurPowerUp);
            Assert.Equal(64f, PlayerMove_TORRILIN.moveSpeed);
        }

        [Fact]
        public void Turns_cycle_through_the_four_environments_and_their_textures()
        {
            OpenGame();
            FloorGenerator_TORRILIN generator = Generator;
            // Trace from Mountain: left wraps to Snow, right wraps back to Mountain, right again
            // gives Sand. The current texture then becomes textures[1], Sand's slot.
            FloorGenerator_TORRILIN.curEnv = Env.Mountain;

            generator.SetEnvColL();
            Assert.Equal(Env.Snow, FloorGenerator_TORRILIN.curEnv);
            generator.SetEnvColR();
            Assert.Equal(Env.Mountain, FloorGenerator_TORRILIN.curEnv);
            generator.SetEnvColR();
            Assert.Equal(Env.Sand, FloorGenerator_TORRILIN.curEnv);
            Assert.Same(generator.textures[1], FloorGenerator_TORRILIN.curText);
        }

        [Theory]
        [InlineData("hit enemy")]
        [InlineData("fall")]
        public void An_obstacle_or_a_fall_ends_the_run_with_results_saved_and_time_frozen(string death)
        {
            // Ten coins are already saved, so a single coin makes the saved total 10 + coinWorth.
            PlayerPrefs.SetInt("totalCoins", 10);
            OpenGame();
            Run("click Play", "wait 2.1");
            WaitFor("enemy");
            Run("hit Coins", death);

            Assert.True(Player.gameOver);
            Assert.NotNull(GameObject.Find("Results"));
            Assert.Null(GameObject.Find("Timer"));
            string time = TextOf("RunTime");
            // The 2.1-second wait plus the waits for an enemy give a run time between two and nine
            // seconds. That time becomes both the best time and lastWin.
            Assert.Matches("^00:0[2-9]$", time);
            Assert.Equal(time, TextOf("BestTime"));
            Assert.Equal(time, PlayerPrefs.GetString("lastWin"));
            int total = 10 + FloorGenerator_TORRILIN.coinWorth;
            Assert.Equal(total, PlayerPrefs.GetInt("totalCoins"));
            Assert.Equal(total.ToString(), TextOf("ResultTotalCoins"));
            // The first global mission counts coins collected in the run.
            Assert.Equal(FloorGenerator_TORRILIN.coinWorth, UI_Missions_AT.globalMissions[0].missionCur);
            Assert.False(Player.AS.isPlaying);

            // After death, five more seconds change neither the shown time nor the player's x
            // position.
            Vector3 position = Player.transform.position;
            Run("wait 5");
            Assert.Equal(time, TextOf("RunTime"));
            Assert.Equal(position.x, Player.transform.position.x, 2);
        }

        [Theory]
        [InlineData(1, 10, 0, 30, "01:10")]
        [InlineData(0, 20, 0, 30, "00:30")]
        [InlineData(0, 40, 0, 30, "00:40")]
        [InlineData(1, 10, 1, 5, "01:10")]
        [InlineData(1, 10, 1, 20, "01:20")]
        [InlineData(0, 40, 2, 0, "02:00")]
        [InlineData(2, 0, 1, 50, "02:00")]
        public void The_best_time_is_kept_until_a_run_lasts_longer(int bestMin, int bestSec, int runMin, int runSec, string best)
        {
            // The stored best is held both as topMin/topSec and as the zero-padded lastWin string.
            PlayerPrefs.SetInt("topMin", bestMin);
            PlayerPrefs.SetInt("topSec", bestSec);
            PlayerPrefs.SetString("lastWin", bestMin.ToString("00") + ":" + bestSec.ToString("00"));
            OpenGame();
            Run("click Play");
            // Cancelling invokes stops the clock's scheduled ticks. The test then sets the time
            // one second short, and sortTime adds that second: 1:09 becomes 01:10, and 2:-1
            // becomes 02:00. The cases show minutes compared before seconds, so 01:10 beats 01:05
            // and 02:00 beats 00:40.
            Player.CancelInvoke();
            Player.timeMin = runMin;
            Player.timeSec = runSec - 1;
            Player.sortTime();

            Run("fall");

            Assert.Equal(runMin.ToString("00") + ":" + runSec.ToString("00"), TextOf("RunTime"));
            Assert.Equal(best, TextOf("BestTime"));
            Assert.Equal(best, PlayerPrefs.GetString("lastWin"));
        }

        [Fact]
        public void Replay_and_home_load_the_game_scene_again()
        {
            OpenGame();
            Run("click Play", "wait 1", "fall");
            PlayerMove_TORRILIN first = Player;

            Run("click Replay");
            // Unity's overloaded == reports the destroyed player as null, which Assert.Null would
            // not detect.
            Assert.True(first == null);
            Assert.Null(GameObject.Find("Results"));
            Assert.Equal(FloorGenerator_TORRILIN.curEnv.ToString(), TextOf("Environment"));
            Assert.False(LevelSelect_AT_DL_CL.gameBegan);
            Assert.NotNull(GameObject.Find("Menu"));
            // Replay reloads the scene with the menu showing, gameBegan false and normal time
            // scale. Home below does the same.
            Assert.Equal(1f, Time.timeScale);

            Run("click Play", "wait 1", "fall", "click Home");
            Assert.False(LevelSelect_AT_DL_CL.gameBegan);
            Assert.False(Player.gameOver);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void The_destroy_point_scenery_and_duck_detector_remove_what_touches_them()
        {
            PlayerPrefs.SetInt("sandLvl", 3);
            PlayerPrefs.SetInt("grassLvl", 3);
            PlayerPrefs.SetInt("snowLvl", 3);
            OpenGame();
            Run("click Play");
            WaitFor("enemy");
            GameObject floor = GameObject.FindGameObjectWithTag("floor");
            GameObject tile = floor.transform.parent.gameObject;
            GameObject scenery = GameObject.Find("Scenery");
            GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
            // The floor's material is captured so the test can check that it is destroyed along
            // with its tile.
            Material floorCopy = floor.GetComponent<Renderer>().sharedMaterial;

            // Floor, scenery and enemy each touch the destroy point, and each must be gone after
            // its own contact.
            Run("hit floor PlatformDestroyPoint", "hit Scenery PlatformDestroyPoint", "hit enemy PlatformDestroyPoint");

            Assert.True(tile == null);
            Assert.True(floorCopy == null);
            Assert.True(scenery == null);
            Assert.True(enemy == null);
            WaitFor("Duck_end");
            // An enemy without its own duck detector child is chosen. The detector touching it
            // must remove it within 0.02 seconds.
            GameObject other = GameObject.FindGameObjectsWithTag("enemy").First(e => e.GetComponentInChildren<DuckDetection_CL>() == null);
            GameObject detector = GameObject.Find("DuckDetector");
            Engine.Contact(other, detector);
            Run("wait 0.02");
            Assert.True(other == null);
        }
    }
}
