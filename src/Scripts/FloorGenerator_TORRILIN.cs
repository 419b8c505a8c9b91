//This script moves a spawner in the direction of travel.
//Dependencies
//1) Code assumes that its onto a scenery spawner prefab
//2) Code assumes that the player transform is passed into it
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floor generator.
/// </summary>
public class FloorGenerator_TORRILIN : MonoBehaviour {
	/// <summary>
	/// Index 0 to 2 of each of the four environment tile arrays is picked at random in the Move
	/// methods, so each array needs at least three entries.
	/// </summary>
	public GameObject[] ForestTiles; //array of forest prefabs
	public GameObject[] SnowTiles; //array of snow prefabs
    public GameObject[] MountainTiles; //array of mountain prefabs
    public GameObject[] BeachTiles; //array of beach prefabs

    /// <summary>
    /// Static, so other scripts can read the environment. Awake replaces this default through
    /// SetEnvCol, and SetEnvColL and SetEnvColR rotate it later.
    /// </summary>
    public static FloorGenerator_TORRILIN.Environments curEnv = Environments.Mountain; //set current environemtn

    /// <summary>
    /// Start overwrites these from PlayerPrefs. In the code shown, only MountLevel is read here, to
    /// choose MountainPrefabDifficuilty.
    /// </summary>
    public static int MountLevel = 1,SandLevel = 1,
    GrassLevel = 1,SnowLevel = 1; //dependecies for what complexity our ground types have

    /// <summary>
    /// SetEnvCol, SetEnvColL and SetEnvColR set this to false once the new environment and texture
    /// are applied.
    /// </summary>
    public static bool envChange = true; //environment change flag
    public static bool trackExploration = false; //are environment visits tracked
    /// <summary>
    /// Indexed in enum order: 0 Mountain, 1 Sand, 2 Grass, 3 Snow. firstSpawn sets the starting
    /// environment's slot to 1 and CheckExplorations adds one on each switch.
    /// </summary>
    public static int[] timesRunThroughEach = new int[4]; //visits per environment
	
	/// <summary>
	/// Indexed in a different order from the enum: 0 Grass, 1 Snow, 2 Mountain, 3 Sand.
	/// splitPathsTile uses the same order.
	/// </summary>
	public GameObject[] StartingFloors; //array for different tile types
	/// <summary>
	/// Reassigned on every normal spawn to the randomly chosen tile for the current environment.
	/// </summary>
	public GameObject Floor; //basic floor
	/// <summary>
	/// Reassigned on every spawn and in firstSpawn. It is placed only for the starting run and when
	/// count is 1.
	/// </summary>
	public GameObject floorFirst; //tiles for the first spawn
    public Transform GenerationPoint; //wher tiles spawn
    public GameObject PlatformDestroyPoint; //where tiles are destroyed
    public GameObject parent; //to keep the hierarchy clean
	public Texture[] textures; //array of environment textures 
    public static Texture curText; //current texture we are at
    public Texture curTextDisplayed; //used for updates in textures
    /// <summary>
    /// Incremented by Update before each Move call. It picks the count == 1 opening branch and the
    /// split path at 30, and moveSpawner multiplies it by platformWidth for distance.
    /// </summary>
    public int count = 0; //tiles relative to generation point
    /// <summary>
    /// firstSpawn only adds 5 to this. It caps nothing in the code shown.
    /// </summary>
    public int maxCount; //max tiles that can be spawned
    public static int CoinSpawnCount; //starting coin spawn count
    public static int gemSpawnCount; //starting gem spawn count
    public static int pwrSpawnCount; //starting power up count

    private float PlatformWidth; //how wide our tile is
    /// <summary>
    /// Cleared after a split path tile is placed, which stops Update from spawning. moveSpawner
    /// sets it back to true.
    /// </summary>
    public bool canSpawn; //when we are allowed to spawn
    public GameObject[] ObstacleModels; //array of obstacle models
    public GameObject[] splitPathsTile; //array of split path tiles
    /// <summary>
    /// Update rewrites this before every Move call from count, and clears it when the player leaves
    /// a split path.
    /// </summary>
    public bool splitPathSpawned = false; //is a split path spawned
    public static bool TurnLeft; //turn left split path
    public static bool TurnRight; //turn right split path
    /// <summary>
    /// Only read here, in Update, where it is cleared together with ExitSplitPath once both are
    /// true.
    /// </summary>
    public static bool EnteredSplitPath; //entered split path
    public Transform Player; //player reference
    public static bool ExitSplitPath; //exit split path
    public static bool isLeft; //turn is left
    public static int bonusCountDown; //bonus count
    public static int gemSpawnBonusCount; //used for extra gem spawn
    public static int coinSpawnBonus; //used for extra coin spawn
    public static int gemSpawnStart; //starting gem spawn count
    public static int coinWorth; //how much a coin is worth

    /// <summary>
    /// Start sets this to 30, overriding any inspector value. It matches the fixed 30 unit steps in
    /// firstSpawn.
    /// </summary>
    public float platformWidth; //basic platform width
    /// <summary>
    /// Exclusive upper bound for the mountain tile roll. 5 yields indices 0 to 4, 7 yields 0 to 6,
    /// and 9 yields 0 to 8, so MountainTiles needs at least that many entries.
    /// </summary>
    public int MountainPrefabDifficuilty; //how difficult the track should be
    /// <summary>
    /// False until the first count == 1 north spawn, which uses a 29 unit step instead of the 150
    /// unit step taken on later count == 1 north spawns.
    /// </summary>
    private bool firstRun; //insures code does not enter MoveNorth first spawn incorrectly more than once 

    /// <summary>
    /// While this or MountainDuckTile is set, mountain rolls are skipped and plain MountainTiles[0]
    /// tiles are placed until the gap counter reaches 2.
    /// </summary>
    public bool MountainLavaTile = false; //used for mountain lava spawning
    private bool MountainDuckTile = false; //used for mountain duck spawnging

    /// <summary>
    /// A field shared by all four Move methods, so the two-tile gap keeps counting across a change
    /// of direction.
    /// </summary>
    private int GapBetweenJumpAndDuck = 0; //used for gap between lava tile and duck tile

    /// <summary>
    /// Environments.
    /// </summary>
    public enum Environments
    {

        /// <summary>
        /// The implicit values are 0 to 3. SetEnvCol casts a texture index straight to this enum
        /// and the L/R methods index textures by it, so the textures array must follow this order.
        /// </summary>
        Mountain, //mountain environment
        Sand, //sand environment
        Grass, //grass environment
        Snow //snow environment
    }
    /// <summary>
    /// Awake this instance.
    /// </summary>
	private void Awake()
	{
        // Runs before Start, so curEnv is already chosen when firstSpawn picks the starting floor
        // prefab.
        SetEnvCol();
    }
    /// <summary>
    /// Start
    /// </summary>
    void Start () {
        // Loads saved levels first, because the MountLevel check below depends on them.
        loadEnvLevel();
        CoinSpawnCount = 4;
        // Unity's integer Random.Range excludes its maximum. This gives 14 to 34, the gem count 11
        // to 29, the bonus countdown 5 to 10, and the gem start 4 to 8.
        pwrSpawnCount = UnityEngine.Random.Range(14, 35);
        gemSpawnCount = UnityEngine.Random.Range(11, 30);
        bonusCountDown = UnityEngine.Random.Range(5, 11);
        gemSpawnStart = UnityEngine.Random.Range(4, 9);
        gemSpawnBonusCount = gemSpawnStart;
        coinSpawnBonus = 2;
        canSpawn = true;
       firstRun = false;

        // A level outside 1 to 3 leaves the inspector value of MountainPrefabDifficuilty
        // unchanged.
        if (MountLevel == 1)
            MountainPrefabDifficuilty = 5;
        else if (MountLevel == 2)
            MountainPrefabDifficuilty = 7;
        else if (MountLevel == 3)
            MountainPrefabDifficuilty = 9;

        platformWidth = 30;
        // Restores normal time in case a previous scene left the game paused or slowed.
        Time.timeScale = 1;
        // Looked up by object name in the scene. GameObject.Find returns null when no object has
        // that name.
        PlatformDestroyPoint = GameObject.Find("PlatformDestroyPoint");

        // Counters are cleared only while tracking. firstSpawn then marks the starting environment
        // as visited once.
        if (trackExploration)
        {
            timesRunThroughEach[0] = 0;
            timesRunThroughEach[1] = 0;
            timesRunThroughEach[2] = 0;
            timesRunThroughEach[3] = 0;
        }
        // Lays the seven starting tiles at the spawner's position before Update begins extending
        // the track.
        firstSpawn();
    }
    /// <summary>
    /// load env value
    /// </summary>
    private void loadEnvLevel()
    {
        // The second argument is the default returned when the key has never been saved, so a
        // fresh install plays at level 1.
        MountLevel = PlayerPrefs.GetInt("mountLvl", 1);
        SnowLevel = PlayerPrefs.GetInt("snowLvl", 1);
        SandLevel = PlayerPrefs.GetInt("sandLvl", 1);
        GrassLevel = PlayerPrefs.GetInt("grassLvl", 1);
    }
    /// <summary>
    /// Update every frame
    /// </summary>
    void Update () {

        // Both flags come from outside this script. Clearing them together with splitPathSpawned
        // resets split path state once the player has left the fork.
        if (EnteredSplitPath)
        {
            if (ExitSplitPath)
            {
                splitPathSpawned = false;
                ExitSplitPath = false;
                EnteredSplitPath = false;
            }

        }

        // Spawning pauses from the moment a split path is placed until moveSpawner runs.
        if (canSpawn)
        {
            // For each heading, the check below compares the spawner with GenerationPoint along
            // the axis of travel and spawns one tile per frame while the spawner trails it. North
            // uses increasing x, West increasing z, East decreasing z, and South decreasing x.
            if (PlayerMove_TORRILIN.playerDir == PlayerMove_TORRILIN.compass.North)
            {
                if (transform.position.x < GenerationPoint.position.x) {
                    // count is tested before it is incremented. The call that raises it from 29 to
                    // 30 places a normal tile, and the next call, 30 to 31, places the split path.
                    if (count < 30)
                    {
                        splitPathSpawned = false;
                        count++;
                        MoveNorth();
                    }
                    else
                    {
                        // Every call made while count is 30 or more takes the split path branch.
                        splitPathSpawned = true;
                        count++;
                        MoveNorth();
                    }

                }

            }
            else if (PlayerMove_TORRILIN.playerDir == PlayerMove_TORRILIN.compass.West)
            {
                
                if (transform.position.z < GenerationPoint.position.z)
                {
                    if (count < 30)
                    {
                        splitPathSpawned = false;

                        count++;
                        MoveWest();
                    }
                    else
                    {
                        splitPathSpawned = true;
                        count++;
                        MoveWest();
                    }
                }
            }
            else if (PlayerMove_TORRILIN.playerDir == PlayerMove_TORRILIN.compass.East)
            {
                
                if (transform.position.z > GenerationPoint.position.z)
                {
                    if (count < 30)
                    {
                        splitPathSpawned = false;

                        count++;
                        MoveEast();
                    }
                    else
                    {
                        splitPathSpawned = true;
                        count++;

                        MoveEast();
                    }
                }
            }
            else if (PlayerMove_TORRILIN.playerDir == PlayerMove_TORRILIN.compass.South)
            {
               
                if (transform.position.x > GenerationPoint.position.x)
                {
                    if (count < 30)
                    {
                        splitPathSpawned = false;
                        count++;
                        MoveSouth();
                    }
                    else
                    {

                        splitPathSpawned = true;
                        count++;
                        MoveSouth();
                    }
                }
            }
        }
    }
    /// <summary>
    ///Move West
    /// </summary>
    private void MoveWest()
    {
        // Normal tiles advance the spawner 30 units along +z. The split path branch places one
        // fork tile and then halts spawning.
        if (!splitPathSpawned)
        {
            // 0 to 2, an index into the forest, snow or beach tile array.
            int PlatformType = UnityEngine.Random.Range(0, 3);
            // Rolled on every call, even for other environments, but used only by the Mountain
            // branch.
            int MountainPlatformType = UnityEngine.Random.Range(0, MountainPrefabDifficuilty);

           

            // Separate ifs rather than else-if. Only one matches, because curEnv holds a single
            // value.
            if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                Floor = ForestTiles[PlatformType];
                floorFirst = StartingFloors[0];
            }
            if(curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                Floor = SnowTiles[PlatformType];
                floorFirst = StartingFloors[1];
            }
            if(curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                // The roll and the flag updates run before the count check, so they also happen on
                // the count == 1 call, which places floorFirst instead of Floor.
                if (!MountainLavaTile && !MountainDuckTile)
                {
                    Floor = MountainTiles[MountainPlatformType];
                    // Lava needs index 6 and the duck tile needs index 8. Difficulty 5 produces
                    // neither, 7 allows lava only, and 9 allows both.
                    if (MountainPlatformType == 6)
                    {
                        MountainLavaTile = true;
                        Debug.Log("LavaTile");
                    }
                    else if(MountainPlatformType == 8)
                    {
                        MountainDuckTile = true;
                        Debug.Log("DuckTile");
                    }
                }
                else
                {
                    // Trace: lava rolled, gap 0. The next call places [0] with gap 1, the call
                    // after places [0] with gap 2 and clears the flag, and the call after that
                    // rolls again. So each lava or duck tile is followed by two plain tiles.
                    Floor = MountainTiles[0];
                    GapBetweenJumpAndDuck += 1;

                    if (GapBetweenJumpAndDuck >= 2)
                    {
                        if (MountainLavaTile)
                        {
                            MountainLavaTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                        else if(MountainDuckTile)
                        {
                            MountainDuckTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                    }
                   
                }
                
                floorFirst = StartingFloors[2];
            }
            if(curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                Floor = BeachTiles[PlatformType];
                floorFirst = StartingFloors[3];
            }

            // count is 1 only on the first Update spawn, so this places the opening tile after
            // firstSpawn's starting run.
            if (count == 1)
            {
                Quaternion ang = Player.transform.localRotation;
                // Adds 270 degrees of yaw to the player's local rotation for the opening tile.
                // Later tiles copy the player's rotation unchanged.
                Quaternion newRotq = Quaternion.Euler(ang.eulerAngles.x, ang.eulerAngles.y + 270, ang.eulerAngles.z); //rotations should follow based off of train rotation
                // Jumps 30 × 5.68 = 170.4 units along z to clear the starting run before placing
                // the opening tile.
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + platformWidth * 5.68f); //player always has position updated during start
                GameObject floor = Instantiate(floorFirst, transform.position, newRotq);
                floor.transform.parent = parent.transform;
                floor.name = ("floorPiece_" + count);
            }
            else
            { 
                Quaternion ang = Player.transform.localRotation; //rotations should follow based off of train rotation
                // Each later tile is one platformWidth, 30 units, past the previous one.
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + platformWidth);
                GameObject floor = Instantiate(Floor, transform.position, ang);
                floor.transform.parent = parent.transform;
                floor.name = ("floorPiece_" + count);
            }
        }
        else
        {
             // Uses the Grass, Snow, Mountain, Sand index order of splitPathsTile.
             if(curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                Quaternion ang = Player.transform.localRotation;
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + platformWidth);
                // Grass, snow and sand fork tiles are raised 0.7 units on y. The mountain fork
                // below is placed at the spawner height.
                GameObject splitPath = Instantiate(splitPathsTile[0], transform.position + (new Vector3(0f,0.7f,0f)), ang);
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                Quaternion ang = Player.transform.localRotation;
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + platformWidth);
                GameObject splitPath = Instantiate(splitPathsTile[1], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                Quaternion ang = Player.transform.localRotation;
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + platformWidth);
                GameObject splitPath = Instantiate(splitPathsTile[2], transform.position, ang);
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                Quaternion ang = Player.transform.localRotation;
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + platformWidth);
                GameObject splitPath = Instantiate(splitPathsTile[3], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            // Stops Update from spawning beyond the fork until moveSpawner repositions the spawner
            // along the new heading.
            canSpawn = false;
        }
    }
    /// <summary>
    /// Move north.
    /// </summary>
    private void MoveNorth()
    {

        if (!(splitPathSpawned))
        {
            int floorType = UnityEngine.Random.Range(0, 3); //random int for smaller segment generation
            // Its range depends on MountainPrefabDifficuilty, which Start set from MountLevel.
            int MountainFloorType = UnityEngine.Random.Range(0, MountainPrefabDifficuilty); //random int for larger scenery generation
            //check if cur floor set to Grass
            if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                Floor = ForestTiles[floorType]; //set equal to random selection from grass segments array
                floorFirst = StartingFloors[0]; //set first tiles equal to grass tile
            }
            //check if cur floor et to Snow
            if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                Floor = SnowTiles[floorType]; //set equal to random selection from snow segments array
                floorFirst = StartingFloors[1]; //set first tiles equal to snow tile
            }
            // Same lava/duck sequencing as MoveWest, sharing the same flags and gap counter.
            if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                if (!MountainLavaTile && !MountainDuckTile)
                {
                    Floor = MountainTiles[MountainFloorType]; //set equal to random selection from mountain scenery array
                    if (MountainFloorType == 6)
                    {
                        MountainLavaTile = true;
                        Debug.Log("LavaTile");
                    }
                    else if(MountainFloorType == 8)
                    {
                        MountainDuckTile = true;
                        Debug.Log("DuckTile");
                    }
                }
                else
                {
                    Floor = MountainTiles[0];
                    GapBetweenJumpAndDuck += 1;

                    if (GapBetweenJumpAndDuck >= 2)
                    {
                        if (MountainLavaTile)
                        {
                            MountainLavaTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                        else if (MountainDuckTile)
                        {
                            MountainDuckTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                    }
                }
                
               
                floorFirst = StartingFloors[2]; //set first tiles equal to mountain tile
            }
            //if cur floor set to sand
            if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                Floor = BeachTiles[floorType]; //set equal to random selection from sand segments array
                floorFirst = StartingFloors[3]; //set first tiles equal to sand tile
            }

            //first run through
            if (count == 1)
            {
                
                // firstRun makes the 29 unit step happen only on the first count == 1 north spawn.
                // Any later count == 1 north spawn steps 30 × 5 = 150 units instead.
                if (firstRun == true) //this if ensures runinng through movenorth only happens a single time for first spawn
                {
                    Quaternion ang = Player.transform.localRotation;
                    Quaternion newRotq = Quaternion.Euler(ang.eulerAngles.x, ang.eulerAngles.y + 270, ang.eulerAngles.z); //rotations should follow based off of train rotation
                    transform.position = new Vector3(transform.position.x + platformWidth *5f, transform.position.y, transform.position.z); //player always has position updated during start
                    GameObject floor = Instantiate(floorFirst, transform.position, newRotq);
                    floor.transform.parent = parent.transform;
                    floor.name = ("floorPiece_" + count);
                }
                else
                {
                    Quaternion ang = Player.transform.localRotation; //rotations should follow based off of train rotation
                    Quaternion newRotq = Quaternion.Euler(ang.eulerAngles.x, ang.eulerAngles.y + 270, ang.eulerAngles.z); //rotations should follow based off of train rotation
                    // A 29 unit step, one unit short of platformWidth, so the opening north tile
                    // overlaps the last tile of the starting run slightly.
                    transform.position = new Vector3(transform.position.x + (platformWidth - 1), transform.position.y, transform.position.z); //player always has position updated during start
                    GameObject floor = Instantiate(floorFirst, transform.position, newRotq);
                    floor.transform.parent = parent.transform;
                    floor.name = ("floorPiece_" + count);
                    firstRun = true;
                }
            }
            else
            {
                Quaternion ang = Player.transform.localRotation; //rotations should follow based off of train rotation
                // North advances along +x by one platformWidth per tile.
                transform.position = new Vector3(transform.position.x + platformWidth, transform.position.y, transform.position.z);

                GameObject floor = Instantiate(Floor, transform.position, ang);  //instantiate tiles preserving the rotations
                floor.transform.parent = parent.transform; //set parent
                floor.name = ("floorPiece_" + count); //set file name to floorPiece_#

            }
        }
        else
        {
            // The spawner advances before the environment check, so it moves 30 units even if
            // curEnv matches no branch.
            Quaternion ang = Player.transform.localRotation;
            transform.position = new Vector3(transform.position.x + platformWidth, transform.position.y, transform.position.z);
            if(curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                GameObject splitPath = Instantiate(splitPathsTile[0], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if(curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                GameObject splitPath = Instantiate(splitPathsTile[1], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                // The mountain fork is placed at the spawner height, without the 0.7 lift used by
                // the other environments.
                GameObject splitPath = Instantiate(splitPathsTile[2], transform.position, ang); ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                GameObject splitPath = Instantiate(splitPathsTile[3], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
            }
            // Halts spawning until moveSpawner runs.
            canSpawn = false;
        }
    }

    private void MoveSouth()
    {
        // Mirrors MoveNorth along −x, without the firstRun special case.
        if (!splitPathSpawned)
        {
            int PlatformType = UnityEngine.Random.Range(0, 3);
            int MountainPlatformType = UnityEngine.Random.Range(0, MountainPrefabDifficuilty);



            if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                Floor = ForestTiles[PlatformType];
                floorFirst = StartingFloors[0];
            }
            if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                Floor = SnowTiles[PlatformType];
                floorFirst = StartingFloors[1];
            }
            if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                if (!MountainLavaTile && !MountainDuckTile)
                {
                    Floor = MountainTiles[MountainPlatformType];
                    if (MountainPlatformType == 6)
                    {
                        MountainLavaTile = true;
                        Debug.Log("LavaTile");
                    }
                    else if (MountainPlatformType == 8)
                    {
                        MountainDuckTile = true;
                        Debug.Log("DuckTile");
                    }
                }
                else
                {
                    Floor = MountainTiles[0];
                    GapBetweenJumpAndDuck += 1;

                    if (GapBetweenJumpAndDuck >= 2)
                    {
                        if (MountainLavaTile)
                        {
                            MountainLavaTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                        else if (MountainDuckTile)
                        {
                            MountainDuckTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                    }

                }
                floorFirst = StartingFloors[2];
            }
            if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                Floor = BeachTiles[PlatformType];
                floorFirst = StartingFloors[3];
            }

            if (count == 1)
            {
                Quaternion ang = Player.transform.localRotation;
                Quaternion newRotq = Quaternion.Euler(ang.eulerAngles.x, ang.eulerAngles.y + 270, ang.eulerAngles.z); //rotations should follow based off of train rotation
                // Opening tile: the spawner steps 30 × 5 = 150 units back along x.
                transform.position = new Vector3(transform.position.x - platformWidth * 5f, transform.position.y, transform.position.z); //player always has position updated during start
                GameObject floor = Instantiate(floorFirst, transform.position, newRotq);
                floor.transform.parent = parent.transform;
                floor.name = ("floorPiece_" + count);
            }
            else
            {
                Quaternion ang = Player.transform.localRotation; //rotations should follow based off of train rotation
                // Each later tile is placed 30 units further along −x.
                transform.position = new Vector3(transform.position.x - platformWidth, transform.position.y, transform.position.z);
                GameObject floor = Instantiate(Floor, transform.position, ang);
                floor.transform.parent = parent.transform;
                floor.name = ("floorPiece_" + count);
            }
        }
        else
        {
            // The fork tile follows the same 0.7 y-lift rule as in the other directions.
            Quaternion ang = Player.transform.localRotation;
            transform.position = new Vector3(transform.position.x - platformWidth, transform.position.y, transform.position.z);
            if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                GameObject splitPath = Instantiate(splitPathsTile[0], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                GameObject splitPath = Instantiate(splitPathsTile[1], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                GameObject splitPath = Instantiate(splitPathsTile[2], transform.position, ang); ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                GameObject splitPath = Instantiate(splitPathsTile[3], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
            }
            // Halts spawning until moveSpawner runs.
            canSpawn = false;
        }
    }

    private void MoveEast()
    {
        
        // Mirrors MoveWest along −z.
        if (!splitPathSpawned)
        {
            int PlatformType = UnityEngine.Random.Range(0, 3);
            int MountainPlatformType = UnityEngine.Random.Range(0, MountainPrefabDifficuilty);
            
            if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                Floor = ForestTiles[PlatformType];
                floorFirst = StartingFloors[0];
            }
            if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                Floor = SnowTiles[PlatformType];
                floorFirst = StartingFloors[1];
            }
            if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                if (!MountainLavaTile && !MountainDuckTile)
                {
                    Floor = MountainTiles[MountainPlatformType];
                    if (MountainPlatformType == 6)
                    {
                        MountainLavaTile = true;
                        Debug.Log("LavaTile");
                    }
                    else if (MountainPlatformType == 8)
                    {
                        MountainDuckTile = true;
                        Debug.Log("DuckTile");
                    }
                }
                else
                {
                    Floor = MountainTiles[0];
                    GapBetweenJumpAndDuck += 1;

                    if (GapBetweenJumpAndDuck >= 2)
                    {
                        if (MountainLavaTile)
                        {
                            MountainLavaTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                        else if (MountainDuckTile)
                        {
                            MountainDuckTile = false;
                            GapBetweenJumpAndDuck = 0;
                        }
                    }

                }
                floorFirst = StartingFloors[2];
            }
            if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                Floor = BeachTiles[PlatformType];
                floorFirst = StartingFloors[3];
            }

            if (count == 1)
            {
                Quaternion ang = Player.transform.localRotation;
                Quaternion newRotq = Quaternion.Euler(ang.eulerAngles.x, ang.eulerAngles.y + 270, ang.eulerAngles.z); //rotations should follow based off of train rotation
                // Opening tile: the spawner steps 30 × 5.63 = 168.9 units back along z, slightly
                // less than MoveWest's 170.4.
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - platformWidth * 5.63f); //player always has position updated during start
                GameObject floor = Instantiate(floorFirst, transform.position, newRotq);
                floor.transform.parent = parent.transform;
                floor.name = ("floorPiece_" + count);
            }
            else
            {
                Quaternion ang = Player.transform.localRotation; //rotations should follow based off of train rotation
                // Each later tile is placed 30 units further along −z.
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - platformWidth);
                GameObject floor = Instantiate(Floor, transform.position, ang);
                floor.transform.parent = parent.transform;
                floor.name = ("floorPiece_" + count);
            }
        }
        else
        {
            // The spawner advances one tile before the fork prefab is chosen.
            Quaternion ang = Player.transform.localRotation;
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - platformWidth);
            if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
            {
                GameObject splitPath = Instantiate(splitPathsTile[0], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
            {
                GameObject splitPath = Instantiate(splitPathsTile[1], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
            {
                GameObject splitPath = Instantiate(splitPathsTile[2], transform.position, ang); ;
                splitPath.transform.parent = parent.transform;
                splitPath.name = "floorPiece_Turn" + count;
            }
            else if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
            {
                GameObject splitPath = Instantiate(splitPathsTile[3], transform.position + (new Vector3(0f, 0.7f, 0f)), ang);
                ;
                splitPath.transform.parent = parent.transform;
            }
            // Halts spawning until moveSpawner runs.
            canSpawn = false;
        }
    }

    /// <summary>
    /// Public entry for other scripts. It places the spawner ahead of the player along the player's
    /// forward vector and turns spawning back on.
    /// </summary>
    public void moveSpawner()
    {
        // Takes x and z from the player and keeps the spawner's own y, so tiles stay at track
        // height.
        Vector3 pos = new Vector3(Player.transform.localPosition.x, transform.localPosition.y, Player.transform.localPosition.z); //set the position of the player
        Vector3 direction = Player.transform.forward;//direction vector
        Quaternion rot = Player.transform.localRotation;//player rot

        // Distance grows with count. For example, count 31 × 30 = 930 units ahead of the player.
        float distance = platformWidth * (count);
        transform.position = pos + (direction * distance); //by multiplying we achieve our straight train track
        // Re-enables the Update spawn loop, which is paused after every split path.
        canSpawn = true;
    }

    private void firstSpawn()
    {
        // Records the starting environment as visited once, using the enum-order slots: Grass 2,
        // Snow 3, Mountain 0, Sand 1.
        if (curEnv == FloorGenerator_TORRILIN.Environments.Grass)
        {
            floorFirst = StartingFloors[0];
            timesRunThroughEach[2] = 1;
        }
        if (curEnv == FloorGenerator_TORRILIN.Environments.Snow)
        {
            floorFirst = StartingFloors[1];
            timesRunThroughEach[3] = 1;
        }
        if (curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
        {
            floorFirst = StartingFloors[2];
            timesRunThroughEach[0] = 1;
        }
        if (curEnv == FloorGenerator_TORRILIN.Environments.Sand)
        {
            floorFirst = StartingFloors[3];
            timesRunThroughEach[1] = 1;
        }
        // Seven copies of the starting floor go at x offsets 0, −30, … , −180 with identity
        // rotation, stepping by the tile width of 30.
        GameObject floor = Instantiate(floorFirst, transform.position - new Vector3(0, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_First";

        floor = Instantiate(floorFirst, transform.position - new Vector3(30, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_second";

        floor = Instantiate(floorFirst, transform.position - new Vector3(60, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_third";

        floor = Instantiate(floorFirst, transform.position - new Vector3(90, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_fourth";

        floor = Instantiate(floorFirst, transform.position - new Vector3(120, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_fifth";

        floor = Instantiate(floorFirst, transform.position - new Vector3(150, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_six";

        floor = Instantiate(floorFirst, transform.position - new Vector3(180, 0, 0), Quaternion.identity);
        floor.transform.parent = parent.transform;
        floor.name = "floorPiece_seventh";

        // Adds 5 to whatever maxCount already held, such as its inspector value.
        maxCount = maxCount + 5;
    }

    public void SetEnvCol()
    {
        // Picks any texture index. Its value also becomes curEnv, so the array order must match
        // the enum.
        int rand = UnityEngine.Random.Range(0, textures.Length);
        curText = textures[rand];
        // Casting the index sets the environment. For example, 2 becomes Grass.
        curEnv = (FloorGenerator_TORRILIN.Environments)rand;
        curTextDisplayed = textures[rand];
        envChange = false;
    }

    public void SetEnvColL()
    {
        // Steps back one environment with wraparound. Mountain (0) − 1 gives −1, which is below
        // Mountain and so becomes Snow (3).
        curEnv = curEnv - 1;
        if (curEnv < FloorGenerator_TORRILIN.Environments.Mountain)
        {
            curEnv = FloorGenerator_TORRILIN.Environments.Snow;
        }
        // Indexed by enum value, so textures needs at least four entries.
        curText = textures[(int)curEnv];
        curTextDisplayed = textures[(int)curEnv];
        envChange = false;
        // Counts the visit only when tracking was enabled.
        if (trackExploration)
        {
            CheckExplorations();
        }
    }

    public void SetEnvColR()
    {
        // Steps forward one environment with wraparound. Snow (3) + 1 gives 4, which is above Snow
        // and so becomes Mountain (0).
        curEnv = curEnv + 1;
        if (curEnv > FloorGenerator_TORRILIN.Environments.Snow)
        {
            curEnv = FloorGenerator_TORRILIN.Environments.Mountain;
        }
        curText = textures[(int)curEnv];
        curTextDisplayed = textures[(int)curEnv];
        envChange = false;
        if (trackExploration)
        {
            CheckExplorations();
        }
    }

    public void CheckExplorations()
    {
        // Adds one to the slot for the environment just entered, in enum order.
        switch (curEnv)
        {
            case FloorGenerator_TORRILIN.Environments.Mountain:
                timesRunThroughEach[0] += 1;
                break;
            case FloorGenerator_TORRILIN.Environments.Sand:
                timesRunThroughEach[1] += 1;
                break;
            case FloorGenerator_TORRILIN.Environments.Grass:
                timesRunThroughEach[2] += 1;
                break;
            case FloorGenerator_TORRILIN.Environments.Snow:
                timesRunThroughEach[3] += 1;
                break;
        }
    }
}
