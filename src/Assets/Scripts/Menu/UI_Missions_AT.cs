/*
 * Runs a board of three missions for a menu screen. It picks mission types, fills in their targets
 * and rewards, shows them in UI text and claim buttons, and saves everything between sessions.
 * Mission definitions and progress go to one binary file under Application.persistentDataPath.
 * Completion and claim flags go to a second binary file, and the per-type goals, which grow on
 * each reroll, go to PlayerPrefs. Progress from play is applied by the static checkMissionTarg to
 * the static globalMissions copy and flags, and statUpdate and copyGlobalTracking tell the next
 * OnEnable to save those flags and pull that progress back into the instance's missions. Claiming
 * all three rewards shows a reroll button, which raises the goals of the finished types and draws
 * three new, distinct types.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Mixes per-instance state (buttons, texts, the missions array and the goal values) with static
/// state (completion and claim flags, globalMissions, last-run counters). The static state exists
/// apart from any instance, so checkMissionTarg can update progress while this component is
/// disabled or absent, and OnEnable picks the changes up later.
/// </summary>
public class UI_Missions_AT : MonoBehaviour
{
	/// <summary>
	/// Templates indexed by (int)missionType. Awake replaces whatever the Inspector held. Each
	/// entry has a single capital X, which setMissionText swaps for the target number.
	/// </summary>
	public string[] allMissionDescriptions;
	/// <summary>
	/// Hidden on every enable and shown again only when all three missions are claimed.
	/// </summary>
	public Button rerollBtn;
	/// <summary>
	/// Indices 0, 1 and 2 belong to missions 1, 2 and 3 and to the matching static flags. claimable
	/// decides whether each button is visible and whether it can be clicked.
	/// </summary>
	public Button[] ClaimBTN;
	/// <summary>
	/// One label per slot, same index as missions, showing the description with its number filled
	/// in.
	/// </summary>
	public Text[] missionObjText;
	/// <summary>
	/// Filled by setMissionReward with the reward that matches each slot's difficulty.
	/// </summary>
	public Text[] rewardText;

	/// <summary>
	/// Set by checkMissionTarg when a slot's progress reaches its target. Cleared only by
	/// rerollMissions, or by loadMissions when no mission file exists. Written to disk by
	/// saveMissionTrackables.
	/// </summary>
	public static bool mission1Complete = false;
	public static bool mission2Complete = false;
	public static bool mission3Complete = false;

	/// <summary>
	/// Set by claimReward. A claimed slot's button is hidden, and all three being true unlocks the
	/// reroll button.
	/// </summary>
	public static bool mission1Claimed = false;
	public static bool mission2Claimed = false;
	public static bool mission3Claimed = false;

	/// <summary>
	/// Set once setFirstMissions has built the starting board.
	/// </summary>
	bool hasFirstMission = false;

	/// <summary>
	/// True when a static flag has changed in memory but not yet been written, either a completion
	/// in checkMissionTarg or a claim in claimReward. OnEnable then writes the flags instead of
	/// reading the older file. saveMissionTrackables sets it back to false.
	/// </summary>
	public static bool statUpdate = false;

	/// <summary>
	/// Set by checkMissionTarg when it adds accumulated progress to globalMissions. While it is
	/// true, setMissionsGlobal pulls each missionCur from globalMissions into missions and saves,
	/// instead of overwriting the global copy. In this class only rerollMissions sets it back to
	/// false.
	/// </summary>
	public static bool copyGlobalTracking = false;

    /// <summary>
    /// Serializable lets Unity show and store the missions array of this struct in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct mission
    {
        /// <summary>
        /// The order matters. Values are saved as ints in Missions.mustDash and index
        /// allMissionDescriptions. totalTypes (20) is both the exclusive upper bound for random
        /// draws and the size of the description array.
        /// </summary>
        public enum missionType { collectCoins, collectGems, collectSingleCoins, collectSingleGems,
            survivalTimed, explore, useMagnet, useSlowMo, useInvincible, useMultiplyer, beachMed, snowMed, forMed, mountMed,
            beaHard, snoHard, forHard, mouHard, duckObst, jumpObst, totalTypes};

        /// <summary>
        /// Chosen by setMissionText from the size of the target, and mapped one to one to a reward
        /// by setMissionReward.
        /// </summary>
        public enum missionDifficulty { easy, norm, hard };

        /// <summary>
        /// Saved as an int. claimReward has branches for coins, gems and both; a fracture value
        /// matches none of them and adds no currency.
        /// </summary>
        public enum reward{coins, gems, both, fracture};

        public missionType missionObjective;

        public missionDifficulty curDifficulty;

        public reward curReward;

        /// <summary>
        /// Starts as a copy of a template and becomes the shown text once setMissionText replaces
        /// X.
        /// </summary>
        public string missionDescription;

        /// <summary>
        /// Copied from the matching class-level goal (coinsGoal, useMag and so on) when
        /// setMissionText runs.
        /// </summary>
        public int missionTarget;
        /// <summary>
        /// Progress toward missionTarget. Reset to 0 on a new board, and advanced on the
        /// globalMissions copy by checkMissionTarg.
        /// </summary>
        public int missionCur;

        public void setMissionDifficulty(missionDifficulty dif)
        {
            curDifficulty = dif;
        }

        public void setMissionType(missionType type)
        {
            missionObjective = type;
        }

        public void setMissionDescription(string description)
        {
            missionDescription = description;
        }

		/// <summary>
		/// Draws a type and redraws, by calling itself, while the type needs an environment status
		/// that the LevelSelect_AT_DL_CL statics do not have. Each medium type needs its
		/// environment's status above 0. Each hard type needs it above 1. duckObst needs at least
		/// one of the four statuses equal to 2. Every other type is accepted on the first draw.
		/// </summary>
		public void pickRandom()
		{
			// Random.Range with int arguments excludes the upper bound, so this yields 0 to 19 and
			// never totalTypes itself.
			missionObjective = (missionType)UnityEngine.Random.Range (0, (int)missionType.totalTypes);

			if (missionObjective == missionType.duckObst) 
			{
				// Passes only if some status is exactly 2. For example, statuses 1, 2, 0, 0 pass,
				// while 1, 1, 3, 0 redraw because none of them equals 2.
				if (LevelSelect_AT_DL_CL.grassStatus != 2 && LevelSelect_AT_DL_CL.mountStatus != 2 && LevelSelect_AT_DL_CL.snowStatus != 2 && LevelSelect_AT_DL_CL.sandStatus != 2) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.beachMed) 
			{
				// A status of 0 or below rejects the medium beach type; 1 or more lets it stand.
				// The other three medium checks follow the same rule.
				if (LevelSelect_AT_DL_CL.sandStatus <= 0) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.snowMed) 
			{
				if (LevelSelect_AT_DL_CL.snowStatus <= 0) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.mountMed) 
			{
				if (LevelSelect_AT_DL_CL.mountStatus <= 0) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.forMed) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus <= 0) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.beaHard) 
			{
				// Hard types need a status of 2 or more, one step above the medium checks. A
				// status of 1 accepts beachMed but redraws beaHard.
				if (LevelSelect_AT_DL_CL.sandStatus <= 1) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.snoHard) 
			{
				if (LevelSelect_AT_DL_CL.snowStatus <= 1) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.mouHard) 
			{
				if (LevelSelect_AT_DL_CL.mountStatus <= 1) 
				{
					pickRandom();
				}
			} 
			else if (missionObjective == missionType.forHard) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus <= 1) 
				{
					pickRandom();
				}
			} 
		}

		/// <summary>
		/// Same rules as pickRandom(), but also redraws when the draw equals either excluded type.
		/// rerollMissions uses this so slot 2 differs from slots 0 and 1.
		/// </summary>
		public void pickRandom(missionType con1, missionType con2)
		{
			missionObjective = (missionType)UnityEngine.Random.Range (0, (int)missionType.totalTypes);

			// The exclusion is tested first, so an excluded type never reaches the environment
			// checks.
			if (missionObjective == con1 || missionObjective == con2) 
			{
				pickRandom (con1, con2);
			} 
			else if (missionObjective == missionType.duckObst) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus != 2 && LevelSelect_AT_DL_CL.mountStatus != 2 && LevelSelect_AT_DL_CL.snowStatus != 2 && LevelSelect_AT_DL_CL.sandStatus != 2) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.beachMed) 
			{
				if (LevelSelect_AT_DL_CL.sandStatus <= 0) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.snowMed) 
			{
				if (LevelSelect_AT_DL_CL.snowStatus <= 0) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.mountMed) 
			{
				if (LevelSelect_AT_DL_CL.mountStatus <= 0) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.forMed) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus <= 0) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.beaHard) 
			{
				if (LevelSelect_AT_DL_CL.sandStatus <= 1) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.snoHard) 
			{
				if (LevelSelect_AT_DL_CL.snowStatus <= 1) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.mouHard) 
			{
				if (LevelSelect_AT_DL_CL.mountStatus <= 1) 
				{
					pickRandom(con1, con2);
				}
			} 
			else if (missionObjective == missionType.forHard) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus <= 1) 
				{
					pickRandom(con1, con2);
				}
			} 
		}

		/// <summary>
		/// Used for slot 1 to exclude slot 0's type. Otherwise it follows the same rules as the
		/// version with no parameters.
		/// </summary>
		public void pickRandom(missionType con1)
		{
			missionObjective = (missionType)UnityEngine.Random.Range (0, (int)missionType.totalTypes);

			// A match with the excluded type redraws before any environment check.
			if (missionObjective == con1) 
			{
				pickRandom (con1);
			} 
			else if (missionObjective == missionType.duckObst) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus != 2 && LevelSelect_AT_DL_CL.mountStatus != 2 && LevelSelect_AT_DL_CL.snowStatus != 2 && LevelSelect_AT_DL_CL.sandStatus != 2) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.beachMed) 
			{
				if (LevelSelect_AT_DL_CL.sandStatus <= 0) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.snowMed) 
			{
				if (LevelSelect_AT_DL_CL.snowStatus <= 0) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.mountMed) 
			{
				if (LevelSelect_AT_DL_CL.mountStatus <= 0) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.forMed) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus <= 0) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.beaHard) 
			{
				if (LevelSelect_AT_DL_CL.sandStatus <= 1) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.snoHard) 
			{
				if (LevelSelect_AT_DL_CL.snowStatus <= 1) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.mouHard) 
			{
				if (LevelSelect_AT_DL_CL.mountStatus <= 1) 
				{
					pickRandom(con1);
				}
			} 
			else if (missionObjective == missionType.forHard) 
			{
				if (LevelSelect_AT_DL_CL.grassStatus <= 1) 
				{
					pickRandom(con1);
				}
			} 
		}
    }

	/// <summary>
	/// The instance's view of the three missions, shown in the UI and saved to Missions.mustDash.
	/// The fixed indices 0 to 2 used throughout assume exactly three elements.
	/// </summary>
	public mission[] missions = new mission[3];

	/// <summary>
	/// Static copy used by checkMissionTarg, which runs without an instance. setMissionsGlobal
	/// keeps it in step with missions by copying whole structs.
	/// </summary>
	public static mission[] globalMissions = new mission[3];

	/// <summary>
	/// Per-run inputs read by checkMissionTarg. Single-run types compare one counter against the
	/// target; accumulating types add a counter to missionCur. This class only reads them.
	/// </summary>
	public static int gemsCollectedLastRun = 0;
	public static int coinsCollectedLastRun = 0;
	public static int minSurvivedLastRun = 0;
	public static int timesExplored = 0;
	public static int obstDestroyedwInv = 0;
	public static int coinsCollectedwMult = 0;
	public static int coinsColwMag = 0;
	public static int timesUsedSlo = 0;
	public static int timesSurvMedSnow = 0;
	public static int timesSurvMedBeach = 0;
	public static int timesSurvMedMount = 0;
	public static int timesSurvMedForr = 0;
	public static int timesSurvHardSnow = 0;
	public static int timesSurvHardBeach = 0;
	public static int timesSurvHardMount = 0;
	public static int timesSurvHardForr = 0;
	public static int timesJumpedObst = 0;
	public static int timesDuckedObst = 0;

	//mission stats
	public int coinsGoal;
	/// <summary>
	/// Each goal is paired with an increment that increaseValues adds when a mission of that type
	/// is rerolled away. Goals are saved to PlayerPrefs, while loadMissionStats resets the
	/// increments to fixed values.
	/// </summary>
	public int coinsIncVal;

	public int coinsSingleC;
	public int CoinsSIncVal;

	public int gemsGoal;
	public int gemIncVal;

	public int gemsSingleG;
	public int gemsSIncVal;

	public int timesToExplore;
	public int exIncVal;

	public int minsToBeat;
	public int minIncVal;

	public int useMag;
	public int magInc;

	public int useInv;
	public int invInc;

	public int useSlo;
	public int sloInc;

	public int useMult;
	public int multInc;

	/// <summary>
	/// The environment run goals have no increment field. increaseValues adds 1 to each, capped at
	/// 4.
	/// </summary>
	public int snoMedRun;

	public int beaMedRun;

	public int mouMedRun;

	public int forMedRun;

	public int snoHarRun;

	public int beaHarRun;

	public int mouHarRun;

	public int forHarRun;

	public int duckTimes;
	public int duckInc;

	public int jumpTimes;
	public int jumpInc;

	/// <summary>
	/// Its loadStats is called after claimReward has written a reward to PlayerPrefs.
	/// </summary>
	public LevelSelect_AT_DL_CL levelSel;

    /// <summary>
    /// Runs each time the menu object becomes active. Both branches end with the same refresh; they
    /// differ in where the completion and claim flags come from. When statUpdate is false, the file
    /// is the newest record and is read back. When it is true, the static flags changed since the
    /// last save, so they are written out first; reading the file instead would lose a completion
    /// or a claim.
    /// </summary>
    void OnEnable()
    {
        // The reroll button starts hidden. claimable shows it again if all three slots are
        // claimed.
        rerollBtn.gameObject.SetActive(false);
        if (statUpdate == false)
        {
            // loadMissions runs first. With no save file, it builds the starting board and writes
            // a fresh trackables file, which loadMissionTrackables then reads.
            loadMissions();
            loadMissionTrackables();
            loadMissionStats();
            claimable();
        }
        else
        {
            // Writing first also clears statUpdate, so the next enable takes the read branch.
            saveMissionTrackables();
            // loadMissions also calls setMissionsGlobal, which folds progress from globalMissions
            // into missions when copyGlobalTracking is set.
            loadMissions();
            loadMissionStats();
            claimable();
        }
    }

    /// <summary>
    /// Runs before OnEnable, so the templates exist when loadMissions falls through to
    /// setFirstMissions. The array size is the constant totalTypes, so the compiler rejects the
    /// initializer unless it has exactly one entry per mission type. Entries are in enum order.
    /// </summary>
    private void Awake()
    {
        // Each text matches the enum value at the same position, e.g. index 7 is useSlowMo and
        // index 8 is useInvincible.
        allMissionDescriptions = new string[(int)mission.missionType.totalTypes]
        {
        "Collect a total of X coins",
        "Collect a total of X gems",
        "Collect a total of X coins in a single run",
        "Collect a total of X gems in a single run",
        "Survive for X minute(s) in a single run",
        "Run through every environment X times in a single run",
        "Use the magnet to collect X coins",
        "Use the slow-mo power up X times",
        "Use the invincibility power up to destroy X obstacles",
        "While using the multiplier power up collect X coins",
        "Run through a beach environment X times on medium difficulty",
        "Run through a snow environment X times on medium difficulty",
        "Run through a forest environment X times on medium difficulty",
        "Run through a mountain environment X times on medium difficulty",
        "Run through a beach environment X times on hard difficulty",
        "Run through a snow environment X times on hard difficulty",
        "Run through a forest environment X times on hard difficulty",
        "Run through a mountain environment X times on hard difficulty",
        "Successfully duck under X obstacles in hard environments",
        "Successfully jump over X obstacles"
        };
    }

    /// <summary>
    /// For each slot, replaces X in the template with the current goal for its type and copies that
    /// goal into missionTarget. It then picks curDifficulty from fixed bands per type. Difficulty
    /// is reset to easy first, so a target below the normal band stays easy. Descriptions must
    /// still contain X: on text that is already filled, Replace finds nothing and the shown number
    /// stays the same, while missionTarget still changes.
    /// </summary>
    void setMissionText()
    {
        for(int k = 0; k < missions.Length; k++)
        {
            missions[k].setMissionDifficulty(mission.missionDifficulty.easy);
            // Every mission type has a case, so each slot gets a target and a difficulty.
            switch(missions[k].missionObjective)
            {
                case mission.missionType.collectCoins:
                    // Coins: over 1000 and under 2000 is norm; 2000 or more is hard. Starting at
                    // 500 and adding 100 per reroll, 1100 is the first norm value and 2000 the
                    // first hard one.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", coinsGoal.ToString());
                    missions[k].missionTarget = coinsGoal;
				if (missions [k].missionTarget > 1000 && missions [k].missionTarget < 2000)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 2000) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    missionObjText[k].text = missions[k].missionDescription;
                    break;
                case mission.missionType.collectGems:
                    // Gems start at 20 and rise by 5 up to 200. Norm begins at 105, and hard is
                    // reached only at the cap of 200.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", gemsGoal.ToString());
                    missions[k].missionTarget = gemsGoal;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 100 && missions [k].missionTarget < 200)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 200) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.collectSingleCoins:
                    // Single-run coins start at 100 and rise by 50 up to 500. 100 and 150 stay
                    // easy, 200 to 300 are norm, and 350 upward is hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", coinsSingleC.ToString());
                    missions[k].missionTarget = coinsSingleC;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 150 && missions [k].missionTarget < 325)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 325) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.collectSingleGems:
                    // Single-run gems start at 5 and rise by 2 up to 20. 5 and 7 are easy, 9 to 13
                    // are norm, and 15, 17, 19 and 20 are hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", gemsSingleG.ToString());
                    missions[k].missionTarget = gemsSingleG;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 8 && missions [k].missionTarget < 15)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 15) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.explore:
                    // Explore starts at 2 and rises by 1 up to 5. 2 is easy, 3 is norm, and 4 and
                    // 5 are hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", timesToExplore.ToString());
                    missions[k].missionTarget = timesToExplore;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 2 && missions [k].missionTarget < 4)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 4) 
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
				}
                    break;
                case mission.missionType.survivalTimed:
                    // Survival minutes start at 1 and rise by 1 up to 5. 1 is easy, 2 and 3 are
                    // norm, and 4 and 5 are hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", minsToBeat.ToString());
                    missions[k].missionTarget = minsToBeat;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 1 && missions [k].missionTarget < 4)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 4) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.useInvincible:
                    // Invincibility starts at 3 and rises by 2 up to 20. 3 to 7 are easy, 9 to 13
                    // are norm, and 15 upward is hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", useInv.ToString());
                    missions[k].missionTarget = useInv;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 8 && missions [k].missionTarget < 15)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 15) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.useMagnet:
                    // Magnet coins start at 10 and rise by 10 up to 100. 10 to 40 are easy, 50 and
                    // 60 are norm, and 70 upward is hard. The multiplier case below uses the same
                    // numbers.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", useMag.ToString());
                    missions[k].missionTarget = useMag;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 40 && missions [k].missionTarget < 70)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 70) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.useMultiplyer:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", useMult.ToString());
                    missions[k].missionTarget = useMult;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 40 && missions [k].missionTarget < 70)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 70) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.useSlowMo:
                    // Slow-mo uses the same start, step and bands as invincibility.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", useSlo.ToString());
                    missions[k].missionTarget = useSlo;
                    missionObjText[k].text = missions[k].missionDescription;				
				if (missions [k].missionTarget > 8 && missions [k].missionTarget < 15)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 15) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.beachMed:
                    // Environment run targets go from 1 to 4. 1 is easy, 2 is norm, and 3 and 4
                    // are hard. The same bands apply to all eight environment types below.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", beaMedRun.ToString());
                    missions[k].missionTarget = beaMedRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.snowMed:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", snoMedRun.ToString());
                    missions[k].missionTarget = snoMedRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.forMed:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", forMedRun.ToString());
                    missions[k].missionTarget = forMedRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.mountMed:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", mouMedRun.ToString());
                    missions[k].missionTarget = mouMedRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.beaHard:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", beaHarRun.ToString());
                    missions[k].missionTarget = beaHarRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.snoHard:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", snoHarRun.ToString());
                    missions[k].missionTarget = snoHarRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.forHard:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", forHarRun.ToString());
                    missions[k].missionTarget = forHarRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.mouHard:
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", mouHarRun.ToString());
                    missions[k].missionTarget = mouHarRun;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget == 2)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 3) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.duckObst:
                    // Duck starts at 5 and rises by 3 up to 20. 5 and 8 are easy, 11 is norm, and
                    // 14, 17 and 20 are hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", duckTimes.ToString());
                    missions[k].missionTarget = duckTimes;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 8 && missions [k].missionTarget < 14)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 14) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
                case mission.missionType.jumpObst:
                    // Jump starts at 10 and rises by 5 up to 50. 10 and 15 are easy, 20 and 25 are
                    // norm, and 30 upward is hard.
                    missions[k].missionDescription = missions[k].missionDescription.Replace("X", jumpTimes.ToString());
                    missions[k].missionTarget = jumpTimes;
                    missionObjText[k].text = missions[k].missionDescription;
				if (missions [k].missionTarget > 15 && missions [k].missionTarget < 30)
				{
					missions [k].setMissionDifficulty (mission.missionDifficulty.norm);
				} 
				if (missions [k].missionTarget >= 30) 
					{
						missions [k].setMissionDifficulty (mission.missionDifficulty.hard);
					}
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the starting board when no mission file exists. The three types are fixed:
    /// collectCoins, collectGems and collectSingleCoins, with their templates, zero progress and
    /// the starting goals. setMissionText then fills in the numbers. setMissionsGlobal copies the
    /// board to the static side, or pulls in global progress if copyGlobalTracking is already set.
    /// saveMissions writes Missions.mustDash, so the next enable takes the load path.
    /// </summary>
    void setFirstMissions()
    {
        // Must run before any target is read, because it resets every goal to its starting value
        // and saves the goals.
        setFirstMissionStats();
        missions[0].setMissionDifficulty(mission.missionDifficulty.easy);
        missions[1].setMissionDifficulty(mission.missionDifficulty.easy);
        missions[2].setMissionDifficulty(mission.missionDifficulty.easy);
        // Template indices 0, 1 and 2 match the enum positions of the three types set just below.
        missions[0].setMissionDescription(allMissionDescriptions[0]);
        missions[1].setMissionDescription(allMissionDescriptions[1]);
        missions[2].setMissionDescription(allMissionDescriptions[2]);
        missions[0].setMissionType(mission.missionType.collectCoins);
        missions[1].setMissionType(mission.missionType.collectGems);
        missions[2].setMissionType(mission.missionType.collectSingleCoins);
        missions[0].missionCur = 0;
        missions[1].missionCur = 0;
        missions[2].missionCur = 0;
        missions[0].missionTarget = coinsGoal;
        missions[1].missionTarget = gemsGoal;
        missions[2].missionTarget = coinsSingleC;
        // Runs while all three slots are easy, so each shows the 500-coin reward. setMissionText
        // below keeps them easy, because 500 coins, 20 gems and 100 single-run coins are all at or
        // under their norm thresholds.
        setMissionReward();
        missionObjText[0].text = missions[0].missionDescription;
        missionObjText[1].text = missions[1].missionDescription;
        missionObjText[2].text = missions[2].missionDescription;
        
        hasFirstMission = true;

        setMissionText();
        setMissionsGlobal();
        saveMissions();
    }

    /// <summary>
    /// Resets every goal and increment to its starting value and saves the goals. Saving sets
    /// hasSavedStats, so later loads read PlayerPrefs instead of coming back here.
    /// </summary>
    public void setFirstMissionStats()
    {
        coinsGoal = 500;
        coinsIncVal = 100;

        coinsSingleC = 100;
        CoinsSIncVal = 50;

        gemsGoal = 20;
        gemIncVal = 5;

        gemsSingleG = 5;
        gemsSIncVal = 2;

        timesToExplore = 2;
        exIncVal = 1;

        minsToBeat = 1;
        minIncVal = 1;

        useMag = 10;
        magInc = 10;

        useInv = 3;
        invInc = 2;	

        useSlo = 3;
        sloInc = 2;

        useMult = 10;
        multInc = 10;

        jumpTimes = 10;
        jumpInc = 5;

        duckTimes = 5;
        duckInc = 3;

        // The environment targets have no increment field; increaseValues raises them by 1.
        beaMedRun = 1;
        forMedRun = 1;
        mouMedRun = 1;
        snoMedRun = 1;
        beaHarRun = 1;
        forHarRun = 1;
        mouHarRun = 1;
        snoHarRun = 1;

        saveMissionStats();
    }

    /// <summary>
    /// Shows the loaded descriptions as stored, since they already contain their numbers. It then
    /// rebuilds the reward labels from the loaded difficulties. setMissionReward also overwrites
    /// curReward, so a loaded reward is replaced by the one its difficulty implies.
    /// </summary>
    void updateMissionText()
    {
        missionObjText[0].text = missions[0].missionDescription;
        missionObjText[1].text = missions[1].missionDescription;
        missionObjText[2].text = missions[2].missionDescription;
        setMissionReward();
    }

    /// <summary>
    /// Maps difficulty to a reward and a label: easy pays 500 coins, norm pays 5 gems, and hard
    /// pays both. These amounts have to match the ones written into claimReward, which pays by
    /// curReward and not by the label text.
    /// </summary>
    void setMissionReward()
    {
        for(int k = 0; k < missions.Length; k++)
        {
            if(missions[k].curDifficulty == mission.missionDifficulty.easy)
            {
                missions[k].curReward = mission.reward.coins;
                rewardText [k].text = "Reward: 500 Coins";
            }
            if(missions[k].curDifficulty == mission.missionDifficulty.norm)
            {
                missions[k].curReward = mission.reward.gems;
                rewardText [k].text = "Reward: 5 Gems";
            }
            if(missions[k].curDifficulty == mission.missionDifficulty.hard)
            {
                missions[k].curReward = mission.reward.both;
                rewardText [k].text = "Reward: 500 Coins + 5 Gems";
            }
        }
    }

    /// <summary>
    /// Keeps the static copy in step with the instance. Normally the instance wins and is copied
    /// over globalMissions. When copyGlobalTracking is set, progress earned through
    /// checkMissionTarg exists only in globalMissions. Each missionCur is therefore pulled into
    /// missions first, then the whole structs are copied back and saved so the progress reaches the
    /// file. For example, an instance missionCur of 0 and a global one of 350 leaves both at 350
    /// and saved.
    /// </summary>
    void setMissionsGlobal()
    {
        if (!copyGlobalTracking) 
		{
			globalMissions [0] = missions [0];
			globalMissions [1] = missions [1];
			globalMissions [2] = missions [2];
		} 
		else 
		{
			missions [0].missionCur = globalMissions [0].missionCur;
			missions [1].missionCur = globalMissions [1].missionCur;
			missions [2].missionCur = globalMissions [2].missionCur;
			globalMissions [0] = missions [0];
			globalMissions [1] = missions [1];
			globalMissions [2] = missions [2];
			saveMissions ();
		}
    }

    /// <summary>
    /// Writes one mission as three enum ints, a length-prefixed string and two ints. readMission
    /// must read the same fields in the same order. A null description is written as an empty
    /// string, because BinaryWriter.Write(string) throws on null.
    /// </summary>
    void writeMission(BinaryWriter writer, mission m)
    {
        writer.Write((int)m.missionObjective);
        writer.Write((int)m.curDifficulty);
        writer.Write((int)m.curReward);
        writer.Write(m.missionDescription ?? "");
        writer.Write(m.missionTarget);
        writer.Write(m.missionCur);
    }

    /// <summary>
    /// Mirror of writeMission. It reads the fields in the same order into a new struct, and the
    /// enum fields are cast straight from the stored ints.
    /// </summary>
    mission readMission(BinaryReader reader)
    {
        mission m = new mission();
        m.missionObjective = (mission.missionType)reader.ReadInt32();
        m.curDifficulty = (mission.missionDifficulty)reader.ReadInt32();
        m.curReward = (mission.reward)reader.ReadInt32();
        m.missionDescription = reader.ReadString();
        m.missionTarget = reader.ReadInt32();
        m.missionCur = reader.ReadInt32();
        return m;
    }

    /// <summary>
    /// File.Create truncates any existing file, so the three records replace the whole board. Only
    /// the instance missions are written; global progress reaches the file through
    /// setMissionsGlobal, which copies it in first.
    /// </summary>
    public void saveMissions()
    {
        FileStream file = File.Create(Application.persistentDataPath + "/Missions.mustDash");
        BinaryWriter writer = new BinaryWriter(file);

        writeMission(writer, missions[0]);
        writeMission(writer, missions[1]);
        writeMission(writer, missions[2]);

        // Closing the writer also closes the FileStream, releasing the file for the next open.
        writer.Close();
    }

    /// <summary>
    /// With a save file, reads the three records in slot order, refreshes the labels and rewards,
    /// and then syncs with globalMissions. Without one, it starts fresh: completion flags and claim
    /// buttons are cleared, the trackables file is written so it exists, and setFirstMissions
    /// builds and saves the starting board.
    /// </summary>
    public void loadMissions()
    {
        if (File.Exists(Application.persistentDataPath + "/Missions.mustDash"))
        {
            FileStream file = File.Open(Application.persistentDataPath + "/Missions.mustDash", FileMode.Open);
            BinaryReader reader = new BinaryReader(file);

            // Slots are read in the same order saveMissions wrote them. A file with fewer than
            // three records makes the reader throw at end of stream.
            missions[0] = readMission(reader);
            missions[1] = readMission(reader);
            missions[2] = readMission(reader);

            // Runs after all three reads, so every slot's label and reward reflect the loaded
            // data.
            updateMissionText();
            reader.Close();
            // Called after the reader is closed. With copyGlobalTracking set, it calls
            // saveMissions, which recreates this same file and needs it free.
            setMissionsGlobal();
        }
        else
        {
            mission1Complete = false;
            mission2Complete = false;
            mission3Complete = false;
            // Buttons start disabled, since no mission on a new board is complete.
            ClaimBTN[0].interactable = false;
            ClaimBTN[1].interactable = false;
            ClaimBTN[2].interactable = false;
            // Writes the cleared completion flags so that loadMissionTrackables in OnEnable reads
            // them instead of a missing file. The claim flags are written with their current
            // static values.
            saveMissionTrackables();
            setFirstMissions();        
        }
    }

    /// <summary>
    /// Writes the six static flags as booleans, completion flags first and then claim flags.
    /// loadMissionTrackables reads them in that order. It also clears statUpdate, marking the file
    /// as current.
    /// </summary>
    public void saveMissionTrackables()
    {
        FileStream file = File.Create(Application.persistentDataPath + "/MissionStats.mustDash");
        BinaryWriter writer = new BinaryWriter(file);

        writer.Write(mission1Complete);
        writer.Write(mission2Complete);
        writer.Write(mission3Complete);
        writer.Write(mission1Claimed);
        writer.Write(mission2Claimed);
        writer.Write(mission3Claimed);
        statUpdate = false;
        writer.Close();
    }

    /// <summary>
    /// If the file is missing, the static flags keep their in-memory values.
    /// </summary>
    public void loadMissionTrackables()
    {
        if(File.Exists(Application.persistentDataPath + "/MissionStats.mustDash"))
        {
            FileStream file = File.Open(Application.persistentDataPath + "/MissionStats.mustDash", FileMode.Open);
            BinaryReader reader = new BinaryReader(file);

            // The read order must match the write order in saveMissionTrackables; swapping any two
            // lines would mix completion and claim state.
            mission1Complete = reader.ReadBoolean();
            mission2Complete = reader.ReadBoolean();
            mission3Complete = reader.ReadBoolean();
            mission1Claimed = reader.ReadBoolean();
            mission2Claimed = reader.ReadBoolean();
            mission3Claimed = reader.ReadBoolean();

            reader.Close();
        }
    }

    /// <summary>
    /// Stores only the goal values; the increments are constants restored in loadMissionStats. Each
    /// key must match the one loadMissionStats reads.
    /// </summary>
    public void saveMissionStats()
    {
        PlayerPrefs.SetInt("CoinsStat", coinsGoal);
        PlayerPrefs.SetInt("CoinsSinStat", coinsSingleC);
        PlayerPrefs.SetInt("GemsStat", gemsGoal);
        PlayerPrefs.SetInt("GemsSinStat", gemsSingleG);
        PlayerPrefs.SetInt("ExploreStat", timesToExplore);
        PlayerPrefs.SetInt("TimeStat", minsToBeat);
        PlayerPrefs.SetInt("MagStat", useMag);
        PlayerPrefs.SetInt("InvStat", useInv);
        PlayerPrefs.SetInt("SloStat", useSlo);
        PlayerPrefs.SetInt("MultStat", useMult);
        PlayerPrefs.SetInt("MedSnow", snoMedRun);
        PlayerPrefs.SetInt("MedBeach", beaMedRun);
        PlayerPrefs.SetInt("MedMount", mouMedRun);
        PlayerPrefs.SetInt("MedFor", forMedRun);
        PlayerPrefs.SetInt("HardSnow", snoHarRun);
        PlayerPrefs.SetInt("HardBeach", beaHarRun);
        PlayerPrefs.SetInt("HardMount", mouHarRun);
        PlayerPrefs.SetInt("HardFor", forHarRun);
        PlayerPrefs.SetInt("jumpStat", jumpTimes);
        PlayerPrefs.SetInt("duckStat", duckTimes);
        // Marks that all the keys above exist, so loadMissionStats can trust them.
        PlayerPrefs.SetInt("hasSavedStats", 1);
    }

    /// <summary>
    /// Reads each goal back under the key saveMissionStats used. GetInt returns 0 for a missing
    /// key, so without the hasSavedStats flag it falls back to setFirstMissionStats, which also
    /// saves.
    /// </summary>
    public void loadMissionStats()
    {
        if (PlayerPrefs.GetInt("hasSavedStats") == 1)
        {
			coinsGoal = PlayerPrefs.GetInt ("CoinsStat");
			// Increments are not stored, so they are restored here and must stay equal to those in
			// setFirstMissionStats.
			coinsIncVal = 100;

			coinsSingleC = PlayerPrefs.GetInt ("CoinsSinStat");
			CoinsSIncVal = 50;

			gemsGoal = PlayerPrefs.GetInt ("GemsStat");
			gemIncVal = 5;

			gemsSingleG = PlayerPrefs.GetInt ("GemsSinStat");
			gemsSIncVal = 2;

			timesToExplore = PlayerPrefs.GetInt ("ExploreStat");
			exIncVal = 1;

			minsToBeat = PlayerPrefs.GetInt ("TimeStat");
			minIncVal = 1;

			useMag = PlayerPrefs.GetInt ("MagStat");
			magInc = 10;

			useInv = PlayerPrefs.GetInt ("InvStat");
			invInc = 2;	

			useSlo = PlayerPrefs.GetInt ("SloStat");
			sloInc = 2;	

			useMult = PlayerPrefs.GetInt ("MultStat");
			multInc = 10;	

			// The environment run goals have no increments and are read as they are.
			beaMedRun = PlayerPrefs.GetInt ("MedBeach");
			forMedRun = PlayerPrefs.GetInt ("MedFor");
			snoMedRun = PlayerPrefs.GetInt ("MedSnow");
			mouMedRun = PlayerPrefs.GetInt ("MedMount");

			beaHarRun = PlayerPrefs.GetInt ("HardBeach");
			snoHarRun = PlayerPrefs.GetInt ("HardSnow");
			mouHarRun = PlayerPrefs.GetInt ("HardMount");
			forHarRun = PlayerPrefs.GetInt ("HardFor");

			duckTimes = PlayerPrefs.GetInt ("duckStat");
			jumpTimes = PlayerPrefs.GetInt ("jumpStat");
            
        }
        else
        {
            setFirstMissionStats();
        }
    }

    /// <summary>
    /// Raises the goal for each type currently on the board by its increment, capped per type, and
    /// then saves the goals. It runs in rerollMissions before new types are drawn, so the increase
    /// applies to the types just finished; a type not on the board keeps its goal. For example,
    /// coinsGoal 2950 plus 100 gives 3050, which is capped to 3000.
    /// </summary>
    public void increaseValues()
    {
        for (int k = 0; k < missions.Length; k++)
        {
            // Every mission type has a case. Three slots hold three distinct types after a reroll,
            // so each goal is raised at most once per call.
            switch (missions[k].missionObjective)
            {
                case mission.missionType.collectCoins:
                    coinsGoal = coinsGoal + coinsIncVal;
                    if (coinsGoal > 3000)
                    {
                        coinsGoal = 3000;
                    }
                    break;
                case mission.missionType.collectGems:
                    gemsGoal = gemsGoal + gemIncVal;
                    if (gemsGoal > 200)
                    {
                        gemsGoal = 200;
                    }
                    break;
                case mission.missionType.collectSingleCoins:
                    coinsSingleC = coinsSingleC + CoinsSIncVal;
                    if (coinsSingleC > 500)
                    {
                        coinsSingleC = 500;
                    }
                    break;
                case mission.missionType.collectSingleGems:
                    gemsSingleG = gemsSingleG + gemsSIncVal;
                    if (gemsSingleG > 20)
                    {
                        gemsSingleG = 20;
                    }
                    break;
                case mission.missionType.explore:
                    // Explore goes 2, 3, 4, 5 and then stays at 5.
                    timesToExplore = timesToExplore + exIncVal;
                    if (timesToExplore > 5)
                    {
                        timesToExplore = 5;
                    }
                    break;
                case mission.missionType.survivalTimed:
                    minsToBeat = minsToBeat + minIncVal;
                    if (minsToBeat > 5)
                    {
                        minsToBeat = 5;
                    }
                    break;
                case mission.missionType.useInvincible:
                    useInv = useInv + invInc;
                    if (useInv > 20)
                    {
                        useInv = 20;
                    }
                    break;
                case mission.missionType.useMagnet:
                    useMag = useMag + magInc;
                    if (useMag > 100)
                    {
                        useMag = 100;
                    }
                    break;
                case mission.missionType.useMultiplyer:
                    useMult = useMult + multInc;
                    if (useMult > 100)
                    {
                        useMult = 100;
                    }
                    break;
                case mission.missionType.useSlowMo:
                    useSlo = useSlo + sloInc;
                    if (useSlo > 20)
                    {
                        useSlo = 20;
                    }
                    break;
                // The environment run goals rise by 1 and stop at 4, the top of the hard band in
                // setMissionText.
                case mission.missionType.beaHard:
                    beaHarRun = beaHarRun + 1;
                    if (beaHarRun > 4)
                    {
                        beaHarRun = 4;
                    }
                    break;
                case mission.missionType.snoHard:
                    snoHarRun = snoHarRun + 1;
                    if (snoHarRun > 4)
                    {
                        snoHarRun = 4;
                    }
                    break;
                case mission.missionType.forHard:
                    forHarRun = forHarRun + 1;
                    if (forHarRun > 4)
                    {
                        forHarRun = 4;
                    }
                    break;
                case mission.missionType.mouHard:
                    mouHarRun = mouHarRun + 1;
                    if (mouHarRun > 4)
                    {
                        mouHarRun = 4;
                    }
                    break;
                case mission.missionType.beachMed:
                    beaMedRun = beaMedRun + 1;
                    if (beaMedRun > 4)
                    {
                        beaMedRun = 4;
                    }
                    break;
                case mission.missionType.snowMed:
                    snoMedRun = snoMedRun + 1;
                    if (snoMedRun > 4)
                    {
                        snoMedRun = 4;
                    }
                    break;
                case mission.missionType.forMed:
                    forMedRun = forMedRun + 1;
                    if (forMedRun > 4)
                    {
                        forMedRun = 4;
                    }
                    break;
                case mission.missionType.mountMed:
                    mouMedRun = mouMedRun + 1;
                    if (mouMedRun > 4)
                    {
                        mouMedRun = 4;
                    }
                    break;
                case mission.missionType.duckObst:
                    // Duck goes 5, 8, 11, 14, 17, 20 and then stays at 20.
                    duckTimes = duckTimes + duckInc;
                    if(duckTimes > 20)
                    {
                        duckTimes = 20;
                    }
                    break;
                case mission.missionType.jumpObst:
                    jumpTimes = jumpTimes + jumpInc;
                    if (jumpTimes > 50)
                    {
                        jumpTimes = 50;
                    }
                    break;
            }
        }
        // Saved here so the next loadMissionStats sees the raised goals.
        saveMissionStats();
    }

    /// <summary>
    /// Sets each claim button from its slot's flags. A complete, unclaimed slot gets a clickable
    /// button; a slot neither complete nor claimed gets a visible but disabled one; a claimed
    /// slot's button is hidden. Once all three are claimed, the reroll button appears. It also
    /// turns on exploration tracking in FloorGenerator_TORRILIN when any slot is an explore
    /// mission; nothing here turns it back off.
    /// </summary>
    public void claimable()
    {
        if (mission1Complete == true && mission1Claimed == false)
        {
            ClaimBTN[0].interactable = true;
        }
        else if (mission1Complete == false && mission1Claimed == false)
        {
            // The button may have been hidden by a claim on the previous board; a new board shows
            // it again.
            if (ClaimBTN[0].gameObject.activeSelf == false)
            {
                ClaimBTN[0].gameObject.SetActive(true);
            }
            ClaimBTN[0].interactable = false;
        }
        else if (mission1Claimed == true)
        {
            // A claimed slot is hidden whether or not its completion flag is still set.
            ClaimBTN[0].gameObject.SetActive(false);
        }

        if (mission2Complete == true && mission2Claimed == false)
        {
            ClaimBTN[1].interactable = true;
        }
        else if (mission2Complete == false && mission2Claimed == false)
        {
            if (ClaimBTN[1].gameObject.activeSelf == false)
            {
                ClaimBTN[1].gameObject.SetActive(true);
            }
            ClaimBTN[1].interactable = false;
        }
        else if (mission2Claimed == true)
        {
            ClaimBTN[1].gameObject.SetActive(false);
        }

        if (mission3Complete == true && mission3Claimed == false)
        {
            ClaimBTN[2].interactable = true;
        }
        else if (mission3Complete == false && mission3Claimed == false)
        {
            if (ClaimBTN[2].gameObject.activeSelf == false)
            {
                ClaimBTN[2].gameObject.SetActive(true);
            }
            ClaimBTN[2].interactable = false;
        }
        else if (mission3Claimed == true)
        {
            ClaimBTN[2].gameObject.SetActive(false);
        }

        // Same condition as at the end of claimReward, so the reroll button also appears when the
        // menu is opened again after all three were claimed.
        if(mission1Claimed == true && mission2Claimed == true && mission3Claimed == true && rerollBtn.gameObject.activeSelf == false)
        {
            rerollBtn.gameObject.SetActive(true);
        }
        // Checks all three slots, so an explore mission in any of them turns tracking on.
        for (int k = 0; k < missions.Length; k++)
        {
            if (missions [k].missionObjective == mission.missionType.explore) 
            {
                FloorGenerator_TORRILIN.trackExploration = true;
            }
        }
    }

    /// <summary>
    /// Button handler. missionNo counts from 1, so 1 to 3 select slots 0 to 2; any other value pays
    /// nothing but still runs the checks below. It hides the button, marks the slot claimed, adds
    /// the slot's reward to the PlayerPrefs totals and sets statUpdate. It does not check
    /// completion itself, since claimable enables the button only for a completed slot. The flags
    /// are saved at the end, which sets statUpdate back to false.
    /// </summary>
    public void claimReward(int missionNo)
    {
        if (missionNo == 1)
        {
            ClaimBTN[0].gameObject.SetActive(false);
            mission1Claimed = true;
            int coins;
            int gems;
            if (missions[0].curReward == mission.reward.coins)
            {
                // Reads with a default of 0, so a first reward starts from nothing; a stored 1200
                // becomes 1700.
                coins = PlayerPrefs.GetInt("totalCoins", 0);
                coins = coins + 500;
                PlayerPrefs.SetInt("totalCoins", coins);
            }
            else if (missions[0].curReward == mission.reward.gems)
            {
                gems = PlayerPrefs.GetInt("totalGems", 0);
                gems = gems + 5;
                PlayerPrefs.SetInt("totalGems", gems);
            }
            else if (missions[0].curReward == mission.reward.both)
            {
                // Both totals are read before either is written, each under its own key, so the
                // order of the two writes does not matter.
                gems = PlayerPrefs.GetInt("totalGems", 0);
                gems = gems + 5;
                coins = PlayerPrefs.GetInt("totalCoins", 0);
                coins = coins + 500;
                PlayerPrefs.SetInt("totalCoins", coins);
                PlayerPrefs.SetInt("totalGems", gems);
            }
            statUpdate = true;
        }
        else if(missionNo == 2)
        {
            // Slot 2 repeats slot 1's steps on missions[1] and mission2Claimed.
            ClaimBTN[1].gameObject.SetActive(false);
            mission2Claimed = true;
            int coins;
            int gems;
            if (missions[1].curReward == mission.reward.coins)
            {
                coins = PlayerPrefs.GetInt("totalCoins", 0);
                coins = coins + 500;
                PlayerPrefs.SetInt("totalCoins", coins);
            }
            else if (missions[1].curReward == mission.reward.gems)
            {
                gems = PlayerPrefs.GetInt("totalGems", 0);
                gems = gems + 5;
                PlayerPrefs.SetInt("totalGems", gems);
            }
            else if (missions[1].curReward == mission.reward.both)
            {
                gems = PlayerPrefs.GetInt("totalGems", 0);
                gems = gems + 5;
                coins = PlayerPrefs.GetInt("totalCoins", 0);
                coins = coins + 500;
                PlayerPrefs.SetInt("totalCoins", coins);
                PlayerPrefs.SetInt("totalGems", gems);
            }
            statUpdate = true;
        }
        else if(missionNo == 3)
        {
            // Slot 3 repeats the same steps on missions[2] and mission3Claimed.
            ClaimBTN[2].gameObject.SetActive(false);
            mission3Claimed = true;
            int coins;
            int gems;
            if (missions[2].curReward == mission.reward.coins)
            {
                coins = PlayerPrefs.GetInt("totalCoins", 0);
                coins = coins + 500;
                PlayerPrefs.SetInt("totalCoins", coins);
            }
            else if (missions[2].curReward == mission.reward.gems)
            {
                gems = PlayerPrefs.GetInt("totalGems", 0);
                gems = gems + 5;
                PlayerPrefs.SetInt("totalGems", gems);
            }
            else if (missions[2].curReward == mission.reward.both)
            {
                gems = PlayerPrefs.GetInt("totalGems", 0);
                gems = gems + 5;
                coins = PlayerPrefs.GetInt("totalCoins", 0);
                coins = coins + 500;
                PlayerPrefs.SetInt("totalCoins", coins);
                PlayerPrefs.SetInt("totalGems", gems);
            }
            statUpdate = true;
        }
        // When this claim completes the set, the reroll button appears at once, without waiting
        // for the next enable.
        if(mission1Claimed == true && mission2Claimed == true && mission3Claimed == true)
        {
            rerollBtn.gameObject.SetActive(true);
        }
        // Runs after the totals are written to PlayerPrefs.
        levelSel.loadStats();
        saveMissionTrackables();
        
    }

    /// <summary>
    /// Reroll button handler that replaces the whole board. Goals are reloaded from PlayerPrefs and
    /// raised for the finished types. Then slot 0 is drawn freely, slot 1 excludes slot 0's type
    /// and slot 2 excludes both, so all three differ. Each slot gets a fresh template and zero
    /// progress before setMissionText fills in the numbers and difficulties.
    /// </summary>
    public void rerollMissions()
    {
        // Reloads the goals first, so increaseValues adds to the saved values rather than to
        // whatever the instance fields hold.
        loadMissionStats();
        // Must run before the draws below, because it reads the old objectives to decide which
        // goals to raise.
        increaseValues();
        missions[0].pickRandom();
        missions[1].pickRandom(missions[0].missionObjective);
        missions[2].pickRandom(missions[0].missionObjective, missions[1].missionObjective);
        // Templates are assigned again because the old descriptions already had X replaced.
        missions[0].missionDescription = allMissionDescriptions[(int)missions[0].missionObjective];
        missions[1].missionDescription = allMissionDescriptions[(int)missions[1].missionObjective];
        missions[2].missionDescription = allMissionDescriptions[(int)missions[2].missionObjective];
        missions[0].missionCur = 0;
        missions[1].missionCur = 0;
        missions[2].missionCur = 0;
        setMissionText();
        // setMissionText sets difficulties but not rewards, so the rewards are derived afterwards.
        setMissionReward();
        saveMissions();
		// Cleared before syncing, so the new board with zero progress overwrites globalMissions
		// instead of pulling the old board's progress into it.
		copyGlobalTracking = false;
        setMissionsGlobal();

        // All flags are cleared and saved, so no completion or claim carries over to the new
        // board.
        mission1Claimed = false;
        mission2Claimed = false;
        mission3Claimed = false;
        mission1Complete = false;
        mission2Complete = false;
        mission3Complete = false;                
        saveMissionTrackables();
        rerollBtn.gameObject.SetActive(false);
        // Shows the claim buttons again, disabled, and enables exploration tracking if a new slot
        // is an explore mission.
        claimable();
        
    }

    /// <summary>
    /// Static progress check that updates globalMissions and the completion flags from the last-run
    /// counters, one slot at a time, skipping slots already complete. Single-run types complete
    /// only if one run's counter reaches the target, and then set missionCur to the target. Every
    /// other type adds its counter to missionCur and sets copyGlobalTracking, so the next
    /// setMissionsGlobal copies the progress into the instance and the file. Any completion sets
    /// statUpdate, so the next OnEnable saves the flags.
    /// </summary>
    public static void checkMissionTarg()
    {
        if (mission1Complete == false)
        {
            switch (globalMissions[0].missionObjective)
            {
                case mission.missionType.collectCoins:
                    // Coin and gem totals are not clamped on completion: target 600, current 450
                    // and 200 coins this run give 650. The other accumulating types clamp to the
                    // target.
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.coinsCollectedLastRun;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectGems:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.gemsCollectedLastRun;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectSingleCoins:
                    // Single-run check: with a target of 150, a run of 120 coins leaves progress
                    // unchanged, while 160 sets progress to 150 and completes. Unlike the
                    // accumulating cases, copyGlobalTracking is not set here; the completion is
                    // carried by mission1Complete.
                    if (UI_Missions_AT.coinsCollectedLastRun >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectSingleGems:
                    if (UI_Missions_AT.gemsCollectedLastRun >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.explore:
                    // Explore and survival compare this run's count against the target in the same
                    // single-run way.
                    if (UI_Missions_AT.timesExplored >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.survivalTimed:
                    if (UI_Missions_AT.minSurvivedLastRun >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useInvincible:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.obstDestroyedwInv;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        // Example: target 20, current 15 and 10 this run give 25, which is clamped
                        // to 20.
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useMagnet:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.coinsColwMag;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useMultiplyer:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.coinsCollectedwMult;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useSlowMo:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesUsedSlo;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.beachMed:
                    // Environment run types add this run's count for their environment and
                    // difficulty; e.g. target 2, current 1 and 1 this run complete the mission at
                    // 2.
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvMedBeach;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.forMed:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvMedForr;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.mountMed:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvMedMount;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.snowMed:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvMedSnow;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.beaHard:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvHardBeach;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.forHard:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvHardForr;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.mouHard:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvHardMount;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.snoHard:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesSurvHardSnow;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.jumpObst:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesJumpedObst;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.duckObst:
                    globalMissions[0].missionCur = globalMissions[0].missionCur + UI_Missions_AT.timesDuckedObst;
				copyGlobalTracking = true;
                    if (globalMissions[0].missionCur >= globalMissions[0].missionTarget)
                    {
                        mission1Complete = true;
                        globalMissions[0].missionCur = globalMissions[0].missionTarget;
                        statUpdate = true;
                    }
                    break;
            }
        }
        // Slot 2 repeats slot 1's rules, using globalMissions[1] and mission2Complete.
        if (mission2Complete == false)
        {
            switch (globalMissions[1].missionObjective)
            {
                case mission.missionType.collectCoins:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.coinsCollectedLastRun;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectGems:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.gemsCollectedLastRun;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectSingleCoins:
                    if (UI_Missions_AT.coinsCollectedLastRun >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectSingleGems:
                    if (UI_Missions_AT.gemsCollectedLastRun >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.explore:
                    if (UI_Missions_AT.timesExplored >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.survivalTimed:
                    if (UI_Missions_AT.minSurvivedLastRun >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useInvincible:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.obstDestroyedwInv;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useMagnet:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.coinsColwMag;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useMultiplyer:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.coinsCollectedwMult;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useSlowMo:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesUsedSlo;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.beachMed:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvMedBeach;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.forMed:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvMedForr;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.mountMed:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvMedMount;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.snowMed:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvMedSnow;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.beaHard:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvHardBeach;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.forHard:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvHardForr;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.mouHard:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvHardMount;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.snoHard:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesSurvHardSnow;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.jumpObst:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesJumpedObst;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.duckObst:
                    globalMissions[1].missionCur = globalMissions[1].missionCur + UI_Missions_AT.timesDuckedObst;
				copyGlobalTracking = true;
                    if (globalMissions[1].missionCur >= globalMissions[1].missionTarget)
                    {
                        mission2Complete = true;
                        globalMissions[1].missionCur = globalMissions[1].missionTarget;
                        statUpdate = true;
                    }
                    break;
            }
        }
        // Slot 3 follows the same rules, using globalMissions[2] and mission3Complete. No slot's
        // check depends on another slot, so one run can complete several missions.
        if (mission3Complete == false)
        {
            switch (globalMissions[2].missionObjective)
            {
                case mission.missionType.collectCoins:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.coinsCollectedLastRun;
				copyGlobalTracking = true;
                    if(globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectGems:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.gemsCollectedLastRun;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectSingleCoins:
                    if (UI_Missions_AT.coinsCollectedLastRun >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.collectSingleGems:
                    if (UI_Missions_AT.gemsCollectedLastRun >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.explore:
                    if (UI_Missions_AT.timesExplored >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.survivalTimed:
                    if (UI_Missions_AT.minSurvivedLastRun >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useInvincible:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.obstDestroyedwInv;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useMagnet:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.coinsColwMag;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useMultiplyer:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.coinsCollectedwMult;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.useSlowMo:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesUsedSlo;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.beachMed:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvMedBeach;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.forMed:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvMedForr;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.mountMed:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvMedMount;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.snowMed:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvMedSnow;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.beaHard:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvHardBeach;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.forHard:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvHardForr;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.mouHard:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvHardMount;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.snoHard:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesSurvHardSnow;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.jumpObst:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesJumpedObst;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
                case mission.missionType.duckObst:
                    globalMissions[2].missionCur = globalMissions[2].missionCur + UI_Missions_AT.timesDuckedObst;
				copyGlobalTracking = true;
                    if (globalMissions[2].missionCur >= globalMissions[2].missionTarget)
                    {
                        mission3Complete = true;
                        globalMissions[2].missionCur = globalMissions[2].missionTarget;
                        statUpdate = true;
                    }
                    break;
            }
        }
    }
}
