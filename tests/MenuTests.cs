/*
 * Drives the menu scene through the host's commands. It checks the difficulty dropdowns, missions,
 * shop, control settings and globe by the texts, stored prefs and static fields they leave behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace MustDash.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void Difficulty_sets_label_stored_level_status_and_generator_level_and_is_set_again_on_the_next_load()
        {
            OpenGame();

            // Through changeLevel's level = status + 1, each Hard click gives status 2 and a
            // stored and generator level of 3, and each Norm click gives status 1 and level 2. The
            // Rock buttons are checked against the mount fields.
            Run("click SandHard", "click RockNorm", "click SnowHard", "click GrassNorm");

            Assert.Equal("Hard", TextOf("SandLabel"));
            Assert.Equal("Norm", TextOf("RockLabel"));
            Assert.Equal(3, PlayerPrefs.GetInt("sandLvl"));
            Assert.Equal(2, PlayerPrefs.GetInt("mountLvl"));
            Assert.Equal(2, LevelSelect_AT_DL_CL.sandStatus);
            Assert.Equal(1, LevelSelect_AT_DL_CL.mountStatus);
            Assert.Equal(3, FloorGenerator_TORRILIN.SandLevel);
            Assert.Equal(2, FloorGenerator_TORRILIN.MountLevel);

            // The game launched anew.
            LevelSelect_AT_DL_CL.sandStatus = 0;
            LevelSelect_AT_DL_CL.mountStatus = 0;
            // Putting these statics back to their first values leaves PlayerPrefs as the only
            // place the choices survive, so the checks below show that they are read back on load.
            FloorGenerator_TORRILIN.SandLevel = FloorGenerator_TORRILIN.MountLevel = FloorGenerator_TORRILIN.SnowLevel = FloorGenerator_TORRILIN.GrassLevel = 1;
            OpenGame();
            Run("wait 0.5");

            Assert.Equal(2, LevelSelect_AT_DL_CL.sandStatus);
            Assert.Equal(1, LevelSelect_AT_DL_CL.mountStatus);
            string[] keys = { "mountLvl", "sandLvl", "grassLvl", "snowLvl" };
            // The keys array is indexed by curEnv's numeric value, so its order has to follow the
            // environments' enum. A level never stored reads as the default 1.
            Assert.Equal(PlayerPrefs.GetInt(keys[(int)FloorGenerator_TORRILIN.curEnv], 1).ToString(), TextOf("Level"));
        }

        [Fact]
        public void Missions_start_progress_over_a_run_are_claimed_only_when_complete_and_reroll_when_all_are_claimed()
        {
            OpenGame();
            Assert.Equal("Collect a total of 500 coins", TextOf("Mission1"));
            Assert.Equal("Collect a total of 20 gems", TextOf("Mission2"));
            Assert.Equal("Collect a total of 100 coins in a single run", TextOf("Mission3"));
            // Claiming before the mission is complete pays nothing, so the total stays 0.
            Run("click Claim1");
            Assert.Equal("0", TextOf("TotalCoins"));

            // A long run: 500 coins and 20 gems.
            Run("click Play");
            WaitFor("Coins");
            WaitFor("Gems");
            // Sets both counts one pickup short of the targets, so the single Coins and Gems hits
            // reach 500 and 20. Hitting an enemy ends the run, and Home returns to the menu.
            Player.curCoins = 500 - FloorGenerator_TORRILIN.coinWorth;
            Player.curGems = 19;
            Run("hit Coins", "hit Gems", "hit enemy", "click Home", "wait 0.1");

            Assert.Equal("", output.ToString());
            Assert.True(Script<Button>("Claim1").interactable);
            Run("click Claim1", "click Claim2");
            // Claims 1 and 2 together pay 1500 coins. The reroll button stays absent until the
            // third claim, which brings the total to 2000.
            Assert.Equal("1500", TextOf("TotalCoins"));
            Assert.Null(GameObject.Find("Reroll"));
            Run("click Claim3");
            Assert.Equal("2000", TextOf("TotalCoins"));

            // The first slot held a hard mission; the new missions' targets are all in the easy range.
            Script<UI_Missions_AT>("Missions").missions[0].setMissionDifficulty(UI_Missions_AT.mission.missionDifficulty.hard);
            // After the reroll, the first slot is unclaimed again and its button is not clickable.
            // Its reward reads 500 coins, and the first two missions get different objectives.
            Run("click Reroll");

            Assert.Null(GameObject.Find("Reroll"));
            Assert.False(Script<Button>("Claim1").interactable);
            Assert.False(UI_Missions_AT.mission1Claimed);
            Assert.DoesNotContain("X", TextOf("Mission1"));
            Assert.Equal("Reward: 500 Coins", TextOf("Reward1"));
            Assert.NotEqual(UI_Missions_AT.globalMissions[0].missionObjective, UI_Missions_AT.globalMissions[1].missionObjective);
        }

        [Fact]
        public void Mission_progress_adds_up_over_runs_for_totals_but_not_for_single_runs()
        {
            OpenGame();

            // Two runs of 60: the total-coins mission adds them up to 120, while the
            // 100-in-a-single-run mission sees only 60 each time and stays incomplete.
            foreach (int coins in new[] { 60, 60 })
            {
                UI_Missions_AT.coinsCollectedLastRun = coins;
                UI_Missions_AT.checkMissionTarg();
            }

            Assert.Equal(120, UI_Missions_AT.globalMissions[0].missionCur);
            Assert.False(UI_Missions_AT.mission1Complete);
            Assert.False(UI_Missions_AT.mission3Complete);
            // Another 380 makes the total 500, which completes mission 1, and 380 alone passes
            // mission 3's single-run 100. The gem mission gets no progress from coins.
            UI_Missions_AT.coinsCollectedLastRun = 380;
            UI_Missions_AT.checkMissionTarg();
            Assert.True(UI_Missions_AT.mission1Complete);
            Assert.True(UI_Missions_AT.mission3Complete);
            Assert.False(UI_Missions_AT.mission2Complete);
        }

        [Fact]
        public void Exploring_counts_the_environment_the_run_starts_in()
        {
            FloorGenerator_TORRILIN.trackExploration = true;
            OpenGame();
            FloorGenerator_TORRILIN generator = Script<FloorGenerator_TORRILIN>("FloorGenerator");

            // Three environment turns happen before Play, but only the environment the run starts
            // in counts, so falling leaves exactly one exploration.
            for (int turn = 0; turn < 3; turn++)
                generator.SetEnvColR();
            Run("click Play", "fall");

            Assert.Equal(1, UI_Missions_AT.timesExplored);
        }

        [Theory]
        [InlineData(UI_Missions_AT.mission.reward.coins, 500, 0)]
        [InlineData(UI_Missions_AT.mission.reward.gems, 0, 5)]
        [InlineData(UI_Missions_AT.mission.reward.both, 500, 5)]
        public void A_claimed_reward_follows_the_missions_reward(UI_Missions_AT.mission.reward reward, int coins, int gems)
        {
            OpenGame();
            UI_Missions_AT missions = Script<UI_Missions_AT>("Missions");
            // Forcing completion and calling claimable() readies Claim2 without playing a run. The
            // reward kind then decides which totals grow: 500 coins, 5 gems, or both.
            missions.missions[1].curReward = reward;
            UI_Missions_AT.mission2Complete = true;
            missions.claimable();

            Run("click Claim2");

            Assert.Equal(coins.ToString(), TextOf("TotalCoins"));
            Assert.Equal(gems.ToString(), TextOf("TotalGems"));
            Assert.Null(GameObject.Find("Claim2"));
        }

        [Fact]
        public void Shop_selects_owned_items_buys_with_enough_gems_and_the_player_wears_the_choice()
        {
            PlayerPrefs.SetInt("totalGems", 260);
            OpenGame();

            // The first click on an unowned item only offers it: the label reads BUY? and the
            // chosen moustache stays at 1. The second click pays: 260 − 200 = 60 gems.
            Run("click Tash6");
            Assert.Equal("BUY?", TextOf("Tash6Price"));
            Assert.Equal(1, UI_charCustom_AT_CL.MoustacheChosenA);
            Run("click Tash6");

            Assert.Equal(60, PlayerPrefs.GetInt("totalGems"));
            Assert.Equal("60", TextOf("TotalGems"));
            // Tash6 is Moustaches[5] because the names count from 1 and the array from 0.
            Assert.True(Player.Moustaches[5].activeSelf);
            Assert.False(Player.Moustaches[0].activeSelf);
            Assert.Equal(GameObject.Find("Tash6").transform.position, GameObject.Find("TashSelected").transform.position);

            // Tash7 costs 200 but only 60 gems are left, so both clicks leave its price shown and
            // leave the gems and the worn moustache as they were.
            Run("click Tash7", "click Tash7");
            Assert.Equal("200", TextOf("Tash7Price"));
            Assert.Equal(60, PlayerPrefs.GetInt("totalGems"));
            Assert.True(Player.Moustaches[5].activeSelf);

            // An item that is already owned is worn on its first click.
            Run("click Tash1");
            Assert.True(Player.Moustaches[0].activeSelf);
            Assert.False(Player.Moustaches[5].activeSelf);
        }

        [Fact]
        public void Shop_offer_moves_to_the_last_item_clicked_and_outfits_show_in_their_environment()
        {
            PlayerPrefs.SetInt("totalGems", 100);
            OpenGame();
            FloorGenerator_TORRILIN.curEnv = FloorGenerator_TORRILIN.Environments.Grass;

            // The BUY? offer moves to the last item clicked, and ForestOutfit2 shows its price of
            // 50 again. Buying ForestOutfit3 then takes 100 − 50 = 50 gems.
            Run("click ForestOutfit2", "click ForestOutfit3");
            Assert.Equal("50", TextOf("ForestOutfit2Price"));
            Assert.Equal("BUY?", TextOf("ForestOutfit3Price"));
            Run("click ForestOutfit3");

            Assert.Equal(50, PlayerPrefs.GetInt("totalGems"));
            // ForestOutfit3 is ForestOutfits[2]. With the Grass environment set, it shows while
            // PlayerOutfits[0] stays active and PlayerOutfits[3] does not.
            Assert.True(Player.ForestOutfits[2].activeSelf);
            Assert.True(Player.PlayerOutfits[0].activeSelf);
            Assert.False(Player.PlayerOutfits[3].activeSelf);
        }

        [Fact]
        public void Controls_keep_the_sensitivity_toggle_tilt_and_touch_and_preview_the_tilt()
        {
            OpenGame();

            Run("set Sensitivity 5");
            Assert.Equal(5f, PlayerPrefs.GetFloat("playerSettings"));
            // Pressing TouchButton clears isTouch, stores controlStatus 4 and makes TiltButton
            // clickable. Pressing TiltButton later stores 3.
            Run("click TouchButton");
            Assert.False(UI_TiltSettings_AT.isTouch);
            Assert.Equal(4, PlayerPrefs.GetInt("controlStatus"));
            Assert.True(Script<Button>("TiltButton").interactable);

            Run("tilt 1 0.5");
            // The icon's x does not grow in proportion to the tilt: 0.5 gives 12.5, while 7 gives
            // 157 rather than the 175 that the same rate would give.
            Assert.Equal(12.5f, GameObject.Find("TiltIcon").transform.localPosition.x, 2);
            Run("tilt 1 7");
            Assert.Equal(157f, GameObject.Find("TiltIcon").transform.localPosition.x);

            Run("click TiltButton");
            Assert.True(UI_TiltSettings_AT.isTouch);
            Assert.Equal(3, PlayerPrefs.GetInt("controlStatus"));
            OpenGame();
            // The slider comes back at 5 after the scene is reopened. isTouch is a static that
            // nothing resets between the two openings.
            Assert.Equal(5f, Script<Slider>("Sensitivity").value);
            Assert.True(UI_TiltSettings_AT.isTouch);
        }

        [Fact]
        public void Globe_turns_when_an_environment_is_pressed_and_dragged()
        {
            OpenGame();
            Transform planet = GameObject.Find("Planet2").transform;

            // A drag of 300 on the mountain collider turns the planet by −3.75 degrees, which
            // eulerAngles reports as 356.25. The opposite drag on the forest collider returns it
            // to 0, and a drag that starts on Play turns nothing.
            Run("drag MountainCollider 300");
            Assert.Equal(356.25f, planet.eulerAngles.z, 2);
            Run("drag ForestCollider -300");
            Assert.Equal(0f, planet.eulerAngles.z, 2);
            Run("drag Play 300");
            Assert.Equal(0f, planet.eulerAngles.z, 2);

            // A brief tap adds nothing to the next press's hold: a quick move then does not turn it.
            Engine.UnderPointer = planet.gameObject;
            Vector3 at = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Input.SetMouse(true, at);
            Run("wait 0.07");
            Input.SetMouse(false, at);
            Run("wait 0.1");
            Input.SetMouse(true, at);
            // The sequence is a 0.07-second tap, a 0.1-second release, then a 0.05-second hold and
            // a 50-pixel move. The angle stays at 0, so the tap's time is not carried into this
            // hold.
            Run("wait 0.05");
            Input.SetMouse(true, at + new Vector3(50f, 0f, 0f));
            Run("wait 0.02");
            Assert.Equal(0f, planet.eulerAngles.z, 2);
            Input.SetMouse(false, at);
            Run("wait 0.02");
        }
    }
}
