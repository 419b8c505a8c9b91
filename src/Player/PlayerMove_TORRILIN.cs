/*
 * Drives the runner character in a Unity scene: each frame it moves the body forward along one of
 * four world axes, steers it sideways from touch, tilt or A/D keys, and reads vertical swipes as
 * jumps and slides. Around corners it places the body on waypoint paths with iTween. Trigger and
 * collision callbacks collect coins, gems and power-ups, count mission events, and swap tiles and
 * costume pieces at environment changes. The run ends on an unprotected enemy hit or a fall below
 * a height of 1. At run end the counters go into static fields on UI_Missions_AT, totals and the
 * best time are saved to PlayerPrefs, and game time is slowed almost to a stop. Much of the state
 * is static and shared with FloorGenerator_TORRILIN and the power-up and customisation UI, so
 * Start resets it before the first frame.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMove_TORRILIN : MonoBehaviour
{

	/// <summary>
	/// Sideways speed in units per second for touch, tilt and key steering; Start sets it to 30.
	/// </summary>
	private float laneMoveSpd;

	/// <summary>
	/// Hidden in Start and shown only when the run ends.
	/// </summary>
	public Text dectext;
	public Text countText;
	public Text topRun;
	public Text curRun;
	public Text curCoinsTxt;
	public Text symbol;
	public Text curTotMoney;
	public Text curTotGems;

	public Text curG;
	public Text curC;
	public Text envTypeTxt;
	public Text curEnvLvl;
	public Text curGemsCol;
	public GameObject pwrUI;

	/// <summary>
	/// Cached Transform used for the camera follow offset in Update.
	/// </summary>
	private Transform transformComp;

	/// <summary>
	/// Screen positions where the current press began and ended; their difference is the swipe
	/// vector read on release.
	/// </summary>
	private Vector2 firPressPos;
	private Vector2 secPressPos;
	private Vector2 curSwipe;
	/// <summary>
	/// Shortest swipe, in pixels, that counts as a gesture; Start sets it to a twentieth of the
	/// screen height, so 1920 pixels gives 96.
	/// </summary>
	public float minSwipe;

	private Rigidbody rb;
	public float jumpHeight;
	/// <summary>
	/// True from a jump swipe until the body touches a floor or reaches a turn trigger; it blocks a
	/// second jump while airborne.
	/// </summary>
	private bool isJumping;
	private bool isDucking;
	/// <summary>
	/// Handle to the running slide coroutine, kept so a Duck_end trigger can stop it before its
	/// timer expires.
	/// </summary>
	private IEnumerator slideRoutine;

	public Color[] playerCols;

	/// <summary>
	/// Set when the run ends. The enemy branch in OnTriggerEnter checks it, so a second hit cannot
	/// repeat the end-of-run work.
	/// </summary>
	public bool gameOver;
	private Transform camTran;

	public float screenSize;
	public int tap;

	/// <summary>
	/// Forward speed in units per second. It is static, so other classes can read or change it.
	/// Start raises it to 64, SplitPath triggers restore 64, and run end drops it to 35.
	/// </summary>
	public static float moveSpeed = 30f;
	public static float CurvaeAmmount;
	public static float curveVal = 0.0005f;
	/// <summary>
	/// Per-run pickups: each coin adds coinWorth times the current multiplier, and each gem adds
	/// one.
	/// </summary>
	public int curCoins;
	public int curGems;

	/// <summary>
	/// Run clock, advanced by sortTime once per second while the game has begun.
	/// </summary>
	public int timeMin;
	public int timeSec;
	/// <summary>
	/// Lifetime totals, loaded from PlayerPrefs once per run by UpdateGemsAndCoins. They are
	/// increased by this run's pickups at the end and saved back by checkSetScore.
	/// </summary>
	public int totalMoney;
	public int totalGems;

	/// <summary>
	/// Environment seen on the previous frame. Update compares it with
	/// FloorGenerator_TORRILIN.curEnv so the environment label and level refresh only on a change.
	/// </summary>
	public FloorGenerator_TORRILIN.Environments lastEnv;

	// Calibration
	private Matrix4x4 calibrationMatrix;
	/// <summary>
	/// Copies of sensitivity that scale the accelerometer axes before they are clamped.
	/// </summary>
	private float sensH;
	private float sensV;
	private float axisV;
	private float axisH;
	/// <summary>
	/// Tilt multiplier taken from UI_TiltSettings_AT in Start; a stored 0 is replaced by 3.
	/// </summary>
	public float sensitivity;
	// -----------

	//Our PathFollowing array.
	public Transform[] LeftCurvePoints;
	/// <summary>
	/// Five waypoints per side, found by tag on a SplitPath trigger and cleared in Start and on
	/// either exit trigger. iTween.PutOnPath reads them while a turn flag is set, so each array
	/// needs at least five slots.
	/// </summary>
	public Transform[] RightCurvePoints;
	/// <summary>
	/// At 0.4, as set in Start, the percent goes from 0 to 1 in 2.5 seconds of game time.
	/// </summary>
	public float PercentPerSecond;  //How quickly we move along the path. (0-1 is 0% to 100%)
	public float CurrentPathPercent;    //Our traveling percent. (0-1 is 0% to 100%)

	//GameObject for our power up script.
	public UI_powerUpScript_AT pw;

	//Curve Variables
	private float tweakFactor = 0.5f;
	/// <summary>
	/// Straight-line motion in Update runs only while this is true. A turn clears it and an exit
	/// trigger sets it again.
	/// </summary>
	private bool Moving;
	/// <summary>
	/// Set by a turn trigger. While it is false and no turn flag is set, Update keeps the camera 20
	/// units behind the player on x and 8 units above.
	/// </summary>
	private bool StartTuring;


	public GameObject PlatformDes;

	/// <summary>
	/// Selects the world axis that forward motion uses; it is static and Start sets it to North.
	/// </summary>
	public static compass playerDir;
	public GameObject PlayerModel;

	public Animation PlayerAnimation;

	//Mission top variables
	private int obstDestroyed;
	/// <summary>
	/// Mission counters. The static ones are reset in Start, and all of them are copied into
	/// UI_Missions_AT when the run ends.
	/// </summary>
	public static int sloUsed;
	private int magUsed;
	private int multUsed;
	public static int snoMedRun;
	public static int forMedRun;
	public static int mouMedRun;
	public static int beaMedRun;
	public static int snoHardRun;
	public static int forHardRun;
	public static int mouHardRun;
	public static int beaHardRun;
	/// <summary>
	/// Incremented by Jump_end and Duck_end triggers respectively.
	/// </summary>
	public int timesJumped;
	public int timesDucked;

	//Math to determine instant draw
	private float safeZone;
	/// <summary>
	/// Start sets this to a third of the screen width using integer division. Touch steering splits
	/// the screen into bands at this value and twice it, so 1080 pixels gives bands ending at 360
	/// and 720.
	/// </summary>
	private float screenHalfPoint;

	/// <summary>
	/// Per-environment containers indexed Grass 0, Snow 1, Sand 2, Mountain 3. Each environment
	/// array holds four variants, chosen by customisation values 1 to 4.
	/// </summary>
	public GameObject[] PlayerOutfits;
	public GameObject[] ForestOutfits;
	public GameObject[] SnowOutfits;
	public GameObject[] BeachOutfits;
	public GameObject[] MountainOutfits;

	/// <summary>
	/// Indexed 0 to 17 for MoustacheChosenA values 1 to 18.
	/// </summary>
	public GameObject[] Moustaches;

	public GameObject[] PlayerHats;
	public GameObject[] ForestHats;
	public GameObject[] SnowHats;
	public GameObject[] BeachHats;
	public GameObject[] MountainHats;

	/// <summary>
	/// Guards UpdateGemsAndCoins so the saved totals load only once per run, on the first frame
	/// after the game begins.
	/// </summary>
	public bool functionHasCalled;

	public AudioSource AS;

	/// <summary>
	/// The first active moustache after ChangeMoustache, or null if none is active; it is static so
	/// other scripts can read it.
	/// </summary>
	public static GameObject activeTash;



	/// <summary>
	/// Latches the fall check in Update so the end-of-run work runs once.
	/// </summary>
	public bool FellOfMap = false;

	/// <summary>
	/// Labels that Update rewrites every frame with whether any tile of each kind exists.
	/// </summary>
	public UnityEngine.UI.Text ForestCheck;
	public UnityEngine.UI.Text SnowCheck;
	public UnityEngine.UI.Text MountainCheck;
	public UnityEngine.UI.Text BeachCheck;

	/// <summary>
	/// Arrays filled at a ChangePoint with tiles found by tag, then merged into AllTiles and
	/// destroyed.
	/// </summary>
	public GameObject[] ForestTiles;
	public GameObject[] MountainTiles;
	public GameObject[] BeachTiles;
	public GameObject[] SnowTiles;
	public GameObject[] AllTiles;

    public AudioClip CoinAndGemPickUpSFX;

    GameObject PowerUpScript;

	void Start()
	{
        // Looked up by tag once, when the object starts.
        PowerUpScript = GameObject.FindGameObjectWithTag("power");


        // Clear the waypoints so no turn path exists until a SplitPath trigger fills them.
        LeftCurvePoints[0] = null;
		LeftCurvePoints[1] = null;
		LeftCurvePoints[2] = null;
		LeftCurvePoints[3] = null;
		LeftCurvePoints[4] = null;


		RightCurvePoints[0] = null;
		RightCurvePoints[1] = null;
		RightCurvePoints[2] = null;
		RightCurvePoints[3] = null;
		RightCurvePoints[4] = null;

		// The turn flags are static on FloorGenerator_TORRILIN and keep their values across scene
		// loads, so they are reset here.
		FloorGenerator_TORRILIN.TurnLeft = false;
		FloorGenerator_TORRILIN.TurnRight = false;

		// Turn off the first variants before the Change methods run. Those methods call disableAll
		// and activate a piece only when the stored choice matches a known value.
		ForestOutfits[0].SetActive(false);
		ForestHats[0].SetActive(false);
		Moustaches[0].SetActive(false);

		ChangeOutfit();
		ChangeMoustache();
		ChangeHats();
		// Lets the first Update after the game begins load the saved totals.
		functionHasCalled = false;
		sloUsed = 0;
		snoMedRun = forMedRun = mouMedRun = beaMedRun = 0;
		snoHardRun = forHardRun = mouHardRun = beaHardRun = 0;


		PlayerAnimation = PlayerModel.GetComponent<Animation>();
		playerDir = compass.North;
		// Overrides the static initial value of 30.
		moveSpeed = 64f;
		Moving = true;
		lastEnv = FloorGenerator_TORRILIN.curEnv;
		envTypeTxt.text = FloorGenerator_TORRILIN.curEnv.ToString();
		CheckEnvLevel();

		sensitivity = UI_TiltSettings_AT.sensitivity;
		curGemsCol.text = curGems.ToString();

		// A sensitivity of 0 would zero both tilt axes, so tilt steering could never pass
		// safeZone; 3 is used instead.
		if (sensitivity == 0f)
		{
			sensitivity = 3f;
		}



		safeZone = .2f;

		curCoins = 0;
		countText.text = "00:00";
		timeMin = 0;
		timeSec = 0;
		laneMoveSpd = 30f;
		CurvaeAmmount = 0.00063f;
		camTran = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
		gameOver = false;
		// Much stronger pull than Unity's default of -9.81. It applies to every rigidbody in the
		// scene, not just this one.
		Physics.gravity = new Vector3(0, -40f, 0);
		rb = GetComponent<Rigidbody>();
		// Integer division of the width before conversion to float.
		screenSize = Screen.width / 2;
		dectext.gameObject.SetActive(false);
		transformComp = GetComponent<Transform>();

		// Integer division before conversion, so a height of 1930 also gives 96.
		minSwipe = Screen.height / 20;
		// Calls sortTime every second, starting after one second. CancelInvoke at run end stops it
		// and freezes the clock.
		InvokeRepeating("sortTime", 1, 1);
		//Setting our percentage for every second.
		PercentPerSecond = .4f;
		//Reseting our current path percentage.
		CurrentPathPercent = 0f;

		sensH = sensitivity;
		sensV = sensitivity;

		screenHalfPoint = Screen.width / 3;


	}

	//Pretty simple counter
	public void sortTime()
	{
		// Ticks only once the level select reports that the game has begun.
		if (LevelSelect_AT_DL_CL.gameBegan)
		{
			timeSec++;
			// Seconds roll over at 60 into minutes, and minutes have no cap.
			if (timeSec > 59)
			{
				timeSec = 0;
				timeMin++;
			}
			// Unpadded default text, which one of the four branches below replaces.
			countText.text = timeMin + ":" + timeSec;
			// Each part below 10 gets a leading zero: 3 minutes 7 seconds shows 03:07, and 12
			// minutes 45 seconds shows 12:45.
			if (timeSec < 10)
			{
				if (timeMin < 10)
				{
					countText.text = "0" + timeMin + ":0" + timeSec;
				}
				else
				{
					countText.text = timeMin + ":0" + timeSec;
				}
			}
			else
			{
				if (timeMin < 10)
				{
					countText.text = "0" + timeMin + ":" + timeSec;
				}
				else
				{
					countText.text = timeMin + ":" + timeSec;
				}
			}
		}
		
	}

	//Check and set previous high score
	private void checkSetScore()
	{
		// Compares this run with the stored best, minutes first and seconds as the tiebreak. A
		// better run stores its minutes, seconds and display string; otherwise the stored string
		// is shown.
		int storedTopSec = PlayerPrefs.GetInt("topSec", 0);
		int storedTopMin = PlayerPrefs.GetInt("topMin", 0);
		string topScoreString = PlayerPrefs.GetString("lastWin", "00:00");

		// Example: a stored 2:30 against a run of 2:45 takes the equal-minutes branch, and 45 > 30
		// replaces the best. A run of 1:59 against a stored 2:10 keeps 02:10.
		if (timeMin > 0)
		{
			if (timeMin > storedTopMin)
			{
				topRun.text = curRun.text;
				PlayerPrefs.SetInt("topMin", timeMin);
				PlayerPrefs.SetInt("topSec", timeSec);
				PlayerPrefs.SetString("lastWin", curRun.text);

			}
			else if (timeMin == storedTopMin)
			{
				if (timeSec > storedTopSec)
				{
					topRun.text = curRun.text;
					PlayerPrefs.SetInt("topMin", timeMin);
					PlayerPrefs.SetInt("topSec", timeSec);
					PlayerPrefs.SetString("lastWin", curRun.text);
				}
				else
				{
					topRun.text = topScoreString;
				}
			}
			else
			{
				topRun.text = topScoreString;
			}
		}
		else
		{
			// A run under a minute can only beat a best that is also under a minute; 0:50 against
			// a stored 1:10 keeps the stored string.
			if (storedTopMin < 1)
			{
				if (timeSec > storedTopSec)
				{
					topRun.text = curRun.text;
					PlayerPrefs.SetInt("topMin", timeMin);
					PlayerPrefs.SetInt("topSec", timeSec);
					PlayerPrefs.SetString("lastWin", curRun.text);
				}
				else
				{
					topRun.text = topScoreString;
				}
			}
			else
			{
				topRun.text = topScoreString;
			}
		}
		// Saves totals that the end-of-run sequence has already increased by this run's pickups.
		PlayerPrefs.SetInt("totalCoins", totalMoney);
		PlayerPrefs.SetInt("totalGems", totalGems);

	}

	//Update the total value of gems and coins
	private void UpdateGemsAndCoins()
	{
		// Loads the saved totals so the end-of-run addition starts from them.
		totalGems = PlayerPrefs.GetInt("totalGems", 0);
		totalMoney = PlayerPrefs.GetInt("totalCoins", 0);
		functionHasCalled = true;
	}

	//Checks to see if the map is still spawning the tiles and shows it to the user
	void Update()
	{
		Debug.Log(UI_powerUpScript_AT.powerUpUse);

		// Four tag searches run every frame only to refresh the check labels.
		if (GameObject.FindGameObjectWithTag("ForestTile") != null)
		{
			ForestCheck.text = "Forest: There is a tile";
		}
		else
		{ ForestCheck.text = "Forest: Null"; }
		if (GameObject.FindGameObjectWithTag("SnowTile") != null)
		{
			SnowCheck.text = "Snow: There is a tile";
		}
		else
		{ SnowCheck.text = "Snow: Null"; }

		if (GameObject.FindGameObjectWithTag("MountainTile") != null)
		{
			MountainCheck.text = "Mountain: There is a tile";
		}
		else
		{ MountainCheck.text = "Mountain: Null"; }

		if (GameObject.FindGameObjectWithTag("BeachTile") != null)
		{
			BeachCheck.text = "Beach: There is a tile";
		}
		else
		{ BeachCheck.text = "Beach: Null"; }

		// Falling below a height of 1 ends the run; FellOfMap keeps this block from running twice.
		if (gameObject.transform.position.y < 1 && !FellOfMap)
		{
			FellOfMap = true;
			AS.Stop();


			// Same end-of-run sequence as the enemy branch of OnTriggerEnter, so a change to one
			// belongs in the other.
			UI_Missions_AT.coinsCollectedLastRun = curCoins;
			UI_Missions_AT.gemsCollectedLastRun = curGems;
			UI_Missions_AT.minSurvivedLastRun = timeMin;
			UI_Missions_AT.obstDestroyedwInv = obstDestroyed;
			UI_Missions_AT.coinsCollectedwMult = multUsed;
			UI_Missions_AT.coinsColwMag = magUsed;
			UI_Missions_AT.timesUsedSlo = sloUsed;
			UI_Missions_AT.timesSurvMedBeach = beaMedRun;
			UI_Missions_AT.timesSurvMedForr = forMedRun;
			UI_Missions_AT.timesSurvMedMount = mouMedRun;
			UI_Missions_AT.timesSurvMedSnow = snoMedRun;
			UI_Missions_AT.timesSurvHardBeach = beaHardRun;
			UI_Missions_AT.timesSurvHardForr = forHardRun;
			UI_Missions_AT.timesSurvHardMount = mouHardRun;
			UI_Missions_AT.timesSurvHardSnow = snoHardRun;
			UI_Missions_AT.timesJumpedObst = timesJumped;
			UI_Missions_AT.timesDuckedObst = timesDucked;

			if (FloorGenerator_TORRILIN.trackExploration)
			{
				// Mathf.Min over the array gives the smallest count in timesRunThroughEach.
				UI_Missions_AT.timesExplored = Mathf.Min(FloorGenerator_TORRILIN.timesRunThroughEach);
			}


			// Runs after every counter above is copied, so the mission check sees this run's
			// values.
			UI_Missions_AT.checkMissionTarg();

			gameOver = true;
			dectext.gameObject.SetActive(true);
			// Stops the repeating sortTime, freezing the clock before curRun copies its text.
			CancelInvoke();
			countText.gameObject.transform.parent.gameObject.SetActive(false);
			symbol.enabled = false;
			// Adds this run's pickups to the totals loaded by UpdateGemsAndCoins before they are
			// shown and saved.
			totalMoney = totalMoney + curCoins;
			totalGems = totalGems + curGems;
			curTotMoney.text = totalMoney.ToString();
			curTotGems.text = totalGems.ToString();
			curC.text = curCoins.ToString();
			curG.text = curGems.ToString();
			curCoinsTxt.enabled = false;
			curRun.text = countText.text;
			checkSetScore();
			moveSpeed = 35f;
			if ((pwrUI.activeSelf))
			{ pwrUI.SetActive(false); }

			// A near-zero time scale practically stops Time.deltaTime-based motion and
			// WaitForSeconds timers, while Update and UI input keep running.
			Time.timeScale = .0000000001f;
		}

		if (LevelSelect_AT_DL_CL.gameBegan)
		{

			if (!functionHasCalled)
			{
				UpdateGemsAndCoins();

			}
			if (Moving)
			{
				// The run clip plays only when the body is neither jumping nor sliding, so those
				// clips are not overridden each frame.
				if (!isDucking && !isJumping)
				{
					PlayerAnimation["Armature|Run"].speed = 2f;
					PlayerAnimation.Play("Armature|Run");
				}
				// North moves along +x, South along -x, East along -z and West along +z, each at
				// moveSpeed units per second.
				if (playerDir == compass.North)
				{
					transform.position += Vector3.right * Time.deltaTime * moveSpeed;
				}
				else if (playerDir == compass.South)
				{
					transform.position += Vector3.left * Time.deltaTime * moveSpeed;
				}
				else if (playerDir == compass.East)
				{
					transform.position += Vector3.back * Time.deltaTime * moveSpeed;
				}
				else if (playerDir == compass.West)
				{
					transform.position += Vector3.forward * Time.deltaTime * moveSpeed;
				}
			}

			if (FloorGenerator_TORRILIN.curEnv != lastEnv)
			{
				lastEnv = FloorGenerator_TORRILIN.curEnv;
				envTypeTxt.text = FloorGenerator_TORRILIN.curEnv.ToString();
				CheckEnvLevel();

			}

			// Records where the press starts, for the swipe read on release.
			if (Input.GetMouseButtonDown(0))
			{
				firPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}

			// Touch steering: holding in the left third moves left, holding in the right third
			// moves right, and the middle third does nothing.
			if (Input.GetMouseButton(0) && UI_TiltSettings_AT.isTouch)
			{
				float mouseX = Input.mousePosition.x;

				if (mouseX <= screenHalfPoint)
				{
					// Translate works in local space, so sideways moves follow the body's current
					// facing.
					transform.Translate(Vector3.left * laneMoveSpd * Time.deltaTime);
				}
				else if (mouseX >= screenHalfPoint * 2)
				{
					transform.Translate(Vector3.right * laneMoveSpd * Time.deltaTime);
				}
			}

			if (Input.GetMouseButtonUp(0))
			{
				secPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

				curSwipe = new Vector3(secPressPos.x - firPressPos.x, secPressPos.y - firPressPos.y);
				float swipeThreashold = curSwipe.magnitude / 2;

				if (swipeThreashold > 100f)
				{ swipeThreashold = 100f; }

				if (curSwipe.magnitude < minSwipe)
				{
					curSwipe = Vector3.zero; // a tap: no swipe, but the rest of the frame still runs
				}

				// Normalising leaves a unit direction, so the tests below compare angle, not
				// length; a zeroed tap stays zero and passes neither. A drag from (100,200) to
				// (110,500) becomes about (0.03, 1.0) and jumps, while a diagonal (300,300) gives
				// an x of 0.71, beyond tweakFactor 0.5, and does nothing.
				curSwipe.Normalize();

				// Jump on a mostly upward swipe while grounded. VelocityChange adds jumpHeight to
				// vertical velocity regardless of mass, and the collider's height is halved until
				// a floor or turn trigger restores it.
				if (!isJumping && curSwipe.y > 0 && curSwipe.x > -tweakFactor && curSwipe.x < tweakFactor)
				{
					isJumping = true;
					rb.AddForce(Vector3.up * jumpHeight, ForceMode.VelocityChange);
					gameObject.GetComponent<BoxCollider>().size = new Vector3(1, .5f, 1);
					PlayerAnimation["Armature|Jump"].speed = 1.3f;
					PlayerAnimation.Play("Armature|Jump");
				}
				// Slide on a mostly downward swipe; this is not checked against isJumping. The
				// slide coroutine shrinks the collider for 0.8 seconds unless a Duck_end trigger
				// ends it first.
				if (curSwipe.y < 0 && curSwipe.x > -tweakFactor && curSwipe.x < tweakFactor)
				{
					if (!isDucking)
					{
						isDucking = true;
						PlayerAnimation["Armature|Slide"].speed = 2f;
						PlayerAnimation.Play("Armature|Slide");
						StartCoroutine(slideRoutine = slide());
						
					}

				}
			}


			// While a turn flag is set, forward motion stops. The body is placed along the
			// waypoint path by percent while it yaws at a fixed rate in degrees per second.
			if (FloorGenerator_TORRILIN.TurnLeft == true)
			{
				PlayerAnimation["Armature|Run"].speed = 1.5f;
				PlayerAnimation.Play("Armature|Run");
				// At -34.92 degrees per second, the 2.5 seconds the percent takes to reach 1 add
				// up to about -87 degrees.
				float LeftMoveSpeed = -34.92f;

				transform.Rotate(0, Time.deltaTime * LeftMoveSpeed, 0);
				Moving = false;

				// The percent advances with game time and is reset to 0 at SplitPath and at both
				// exits.
				CurrentPathPercent += PercentPerSecond * Time.deltaTime;
				iTween.PutOnPath(gameObject, LeftCurvePoints, CurrentPathPercent);




			}
			else if (FloorGenerator_TORRILIN.TurnRight == true)
			{
				PlayerAnimation["Armature|Run"].speed = 2f;
				PlayerAnimation.Play("Armature|Run");
				// At 36.8 degrees per second, 2.5 seconds add up to 92 degrees.
				float RightMoveSpeed = 36.8f;
				transform.Rotate(0, Time.deltaTime * RightMoveSpeed, 0);
				Moving = false;

				CurrentPathPercent += PercentPerSecond * Time.deltaTime;
				iTween.PutOnPath(gameObject, RightCurvePoints, CurrentPathPercent);


			}
			else if ((FloorGenerator_TORRILIN.TurnLeft == false) && (FloorGenerator_TORRILIN.TurnRight == false) && (StartTuring == false))
				{
				transform.localRotation = transform.localRotation;
					// Camera follow: x trails the player by 20 and y sits 8 above, while camera z
					// is left unchanged.
					camTran.position = new Vector3(transformComp.position.x - 20, transformComp.position.y + 8f, camTran.position.z);
					transformComp.position = transformComp.position;
				}

			if (!UI_TiltSettings_AT.isTouch)
			{
				// Axes are scaled by sensitivity and clamped to ±1.1. With sensitivity 3, a
				// reading of 0.1 gives 0.3, which passes safeZone 0.2 and moves right; 0.05 gives
				// 0.15 and does nothing.
				axisV = Mathf.Clamp(Input.acceleration.y * sensV, -1.1f, 1.1f);
				axisH = Mathf.Clamp(Input.acceleration.x * sensH, -1.1f, 1.1f);

				Vector3 tilt = new Vector3(axisH, 0, axisV);

				if (tilt.x >= safeZone)
				{

					transform.Translate(Vector3.right * laneMoveSpd * Time.deltaTime);

				}
				else if (tilt.x <= -safeZone)
				{



					transform.Translate(Vector3.left * laneMoveSpd * Time.deltaTime);

				}
			}

			// Keyboard steering works alongside touch or tilt, with D taking priority over A.
			if (Input.GetKey(KeyCode.D))
			{


				transform.Translate(Vector3.right * laneMoveSpd * Time.deltaTime);

			}
			else if (Input.GetKey(KeyCode.A))
			{


				transform.Translate(Vector3.left * laneMoveSpd * Time.deltaTime);

			}

		}
	}

	//When the player hits "retry" the level will reset
	public static void restartlevel()
	{
		// LoadScene with a name loads in single mode, replacing every open scene.
		SceneManager.LoadScene("random scene");

	}

	//When the player hits "home" it returns to the main scene
	public static void GoHome()
	{

		SceneManager.LoadScene("random scene");
	}

	//Allows the player to stand on the ground when they land from a jump
	public void OnCollisionEnter(Collision node)
	{
		// Touching a floor or MountainFloor ends a jump and restores the full-height collider;
		// other collisions leave the jump state alone.
		if (node.gameObject.tag == "floor")
		{
			if (isJumping)
			{
				isJumping = false;
				gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
			}

		}

		if (node.gameObject.tag == "MountainFloor")
		{
			if (isJumping)
			{
				isJumping = false;
				gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
			}

		}

	}

	//Contains most of the colliding and death functionality
	public void OnTriggerEnter(Collider node)
	{
		// The gameOver check lets only the first unprotected hit end the run.
		if (node.gameObject.tag == "enemy" && !gameOver)
		{
			if (!UI_powerUpScript_AT.isInvincible)
			{
				AS.Stop();
				UI_Missions_AT.coinsCollectedLastRun = curCoins;
				UI_Missions_AT.gemsCollectedLastRun = curGems;
				UI_Missions_AT.minSurvivedLastRun = timeMin;
				UI_Missions_AT.obstDestroyedwInv = obstDestroyed;
				UI_Missions_AT.coinsCollectedwMult = multUsed;
				UI_Missions_AT.coinsColwMag = magUsed;
				UI_Missions_AT.timesUsedSlo = sloUsed;
				UI_Missions_AT.timesSurvMedBeach = beaMedRun;
				UI_Missions_AT.timesSurvMedForr = forMedRun;
				UI_Missions_AT.timesSurvMedMount = mouMedRun;
				UI_Missions_AT.timesSurvMedSnow = snoMedRun;
				UI_Missions_AT.timesSurvHardBeach = beaHardRun;
				UI_Missions_AT.timesSurvHardForr = forHardRun;
				UI_Missions_AT.timesSurvHardMount = mouHardRun;
				UI_Missions_AT.timesSurvHardSnow = snoHardRun;
				UI_Missions_AT.timesJumpedObst = timesJumped;
				UI_Missions_AT.timesDuckedObst = timesDucked;
				if (FloorGenerator_TORRILIN.trackExploration)
				{
					UI_Missions_AT.timesExplored = Mathf.Min(FloorGenerator_TORRILIN.timesRunThroughEach);
				}


				UI_Missions_AT.checkMissionTarg();

				gameOver = true;
				dectext.gameObject.SetActive(true);
				CancelInvoke();
				countText.gameObject.transform.parent.gameObject.SetActive(false);
				symbol.enabled = false;
				totalMoney = totalMoney + curCoins;
				totalGems = totalGems + curGems;
				curTotMoney.text = totalMoney.ToString();
				curTotGems.text = totalGems.ToString();
				curC.text = curCoins.ToString();
				curG.text = curGems.ToString();
				curCoinsTxt.enabled = false;
				curRun.text = countText.text;
				checkSetScore();
				moveSpeed = 35f;
				if ((pwrUI.activeSelf))
				{ pwrUI.SetActive(false); }

				Time.timeScale = .0000000001f;

			}
			else
			{

				// While invincible, the obstacle is destroyed instead and counted for missions.
				Destroy(node.gameObject);
				obstDestroyed++;

			}
		}
		else if (node.gameObject.tag == "Coins")
		{
			// Each coin is expected to carry PwrUp_magnetScript_AT. Its isHit flag marks a coin
			// pulled in by the magnet; it is counted once and then cleared.
			PwrUp_magnetScript_AT magScrpt = node.gameObject.GetComponent<PwrUp_magnetScript_AT>();

            if (magScrpt.isHit)
			{ magUsed++; }
			magScrpt.isHit = false;
            GetComponent<AudioSource>().PlayOneShot(CoinAndGemPickUpSFX);
			Destroy(node.gameObject);
			// A coin is worth coinWorth times the multiplier: a worth of 1 under a multiplier of 2
			// adds 2 and also counts toward multUsed.
			curCoins = curCoins + (FloorGenerator_TORRILIN.coinWorth * UI_powerUpScript_AT.multiplyer);

			curCoinsTxt.text = curCoins.ToString();
			if (UI_powerUpScript_AT.multiplyer == 2)
			{
				multUsed++;
			}
		}
		else if (node.gameObject.tag == "Gems")
		{
            GetComponent<AudioSource>().PlayOneShot(CoinAndGemPickUpSFX);
            Destroy(node.gameObject);
			curGems++;
			curGemsCol.text = curGems.ToString();
		}
		else if (node.gameObject.tag == "Duck_end")
		{
			// Ending a slide by this trigger counts a duck. If the 0.8-second slide already
			// expired, isDucking is false and nothing is counted.
			if (isDucking)
			{
				
				isDucking = false;
				StopCoroutine(slideRoutine);
				gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
				timesDucked++;
			}

		}
		else if (node.gameObject.tag == "Jump_end")
		{

			// Counted on every pass through this trigger, whether or not a jump was made.
			timesJumped++;

		}
		else if (node.gameObject.tag == "PickUp")
		{
            
			// A pickup starts the spinning power-up UI only when none is held; otherwise it is
			// just removed.
			if (UI_powerUpScript_AT.isCurPowerUp == false)
			{
				pwrUI.SetActive(true);
				pwrUI.GetComponent<UI_powerUpScript_AT>().startSpin();

				UI_powerUpScript_AT.isCurPowerUp = true;
				UI_powerUpScript_AT.powerUpUse = true;
				pwrUI.GetComponent<UI_powerUpScript_AT>().isActive = false;
                Destroy(node.gameObject);
			}
			else
			{
                Destroy(node.gameObject);
			}
		}

		// Turn triggers pick a side and have the floor generator set the environment colour. They
		// also cancel any jump, so the collider is full height during the path. The waypoints must
		// already be filled by a SplitPath.
		if (node.gameObject.tag == "LeftTurnTrigger")
		{
			GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>().SetEnvColL();
			FloorGenerator_TORRILIN.TurnLeft = true;
			FloorGenerator_TORRILIN.TurnRight = false;
			StartTuring = true;
			isJumping = false;
			gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		}
		if (node.gameObject.tag == "RightTurnTrigger")
		{
			GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>().SetEnvColR();
			FloorGenerator_TORRILIN.TurnLeft = false;
			FloorGenerator_TORRILIN.TurnRight = true;
			StartTuring = true;
			isJumping = false;
			gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		}
		// Entering a split resets speed, stops an active power-up, swaps particles and hides
		// PlatformDes after 0.3 seconds. It then looks up both waypoint sets, so whichever turn
		// trigger follows has a path.
		if (node.gameObject.tag == "SplitPath")
		{
			moveSpeed = 64f;
			if (pw != null)
			{
				if (pw.isActive)
				{
					pw.StopPowerUp();
				}
			}
			UI_powerUpScript_AT.powerUpUse = false;

			GetComponent<ParticleEffect_CL>().ChangeParticleSystem();

			StartCoroutine(DisableDestroyPoint());

			FloorGenerator_TORRILIN.EnteredSplitPath = true;

			//Disable our turning.
			FloorGenerator_TORRILIN.TurnLeft = false;
			FloorGenerator_TORRILIN.TurnRight = false;




			//Find our points.
			LeftCurvePoints[0] = GameObject.FindGameObjectWithTag("LW1").transform;
			LeftCurvePoints[1] = GameObject.FindGameObjectWithTag("LW2").transform;
			LeftCurvePoints[2] = GameObject.FindGameObjectWithTag("LW3").transform;
			LeftCurvePoints[3] = GameObject.FindGameObjectWithTag("LW4").transform;
			LeftCurvePoints[4] = GameObject.FindGameObjectWithTag("LW5").transform;


			// The tags LW1 to LW5 and RW1 to RW5 all need to exist in the scene when this trigger
			// fires.
			RightCurvePoints[0] = GameObject.FindGameObjectWithTag("RW1").transform;
			RightCurvePoints[1] = GameObject.FindGameObjectWithTag("RW2").transform;
			RightCurvePoints[2] = GameObject.FindGameObjectWithTag("RW3").transform;
			RightCurvePoints[3] = GameObject.FindGameObjectWithTag("RW4").transform;
			RightCurvePoints[4] = GameObject.FindGameObjectWithTag("RW5").transform;




			//Reset our path percentage for when we enter into the hook.
			CurrentPathPercent = 0.0f;




		}
		// Leaving a split clears both waypoint sets, raises ExitSplitPath for the floor generator,
		// clears the turn flags and resumes straight motion.
		if (node.gameObject.tag == "ExitTriggerL")
		{
			LeftCurvePoints[0] = null;
			LeftCurvePoints[1] = null;
			LeftCurvePoints[2] = null;
			LeftCurvePoints[3] = null;
			LeftCurvePoints[4] = null;


			RightCurvePoints[0] = null;
			RightCurvePoints[1] = null;
			RightCurvePoints[2] = null;
			RightCurvePoints[3] = null;
			RightCurvePoints[4] = null;

			FloorGenerator_TORRILIN.ExitSplitPath = true;
			transform.localRotation = transform.localRotation;
			FloorGenerator_TORRILIN.TurnLeft = false;
			FloorGenerator_TORRILIN.TurnRight = false;
			Moving = true;
			// iTween.Stop with no arguments stops every running iTween tween in the scene, not
			// only this object's.
			iTween.Stop();
			CurrentPathPercent = 0.0f;

		}
		if (node.gameObject.tag == "ExitTriggerR")
		{
			LeftCurvePoints[0] = null;
			LeftCurvePoints[1] = null;
			LeftCurvePoints[2] = null;
			LeftCurvePoints[3] = null;
			LeftCurvePoints[4] = null;


			RightCurvePoints[0] = null;
			RightCurvePoints[1] = null;
			RightCurvePoints[2] = null;
			RightCurvePoints[3] = null;
			RightCurvePoints[4] = null;

			FloorGenerator_TORRILIN.ExitSplitPath = true;
			transform.localRotation = transform.localRotation;
			FloorGenerator_TORRILIN.TurnLeft = false;
			FloorGenerator_TORRILIN.TurnRight = false;
			Moving = true;
			iTween.Stop();
			CurrentPathPercent = 0.0f;
		}

		// At an environment change point the costume switches for the new environment and the
		// other environments' tiles are removed. Grass and Mountain destroy Snow and Beach tiles,
		// while Snow and Sand destroy Forest and Mountain tiles.
		if (node.gameObject.tag == "ChangePoint")
		{
			ChangeOutfit();
			ChangeHats();

			if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Grass)
			{
				if (GameObject.FindGameObjectsWithTag("SnowTile") != null)
				{
					SnowTiles = GameObject.FindGameObjectsWithTag("SnowTile");
				}

				if (GameObject.FindGameObjectsWithTag("BeachTile") != null)
				{
					BeachTiles = GameObject.FindGameObjectsWithTag("BeachTile");
				}

				// Merges the two searches into one array before each object is destroyed.
				AllTiles = SnowTiles.Concat(BeachTiles).ToArray();

				if (AllTiles.Length > 0)
				{
					foreach (GameObject go in AllTiles)
					{
						Destroy(go);
					}
				}



			}
			else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
			{
				if (GameObject.FindGameObjectsWithTag("ForestTile") != null)
				{
					ForestTiles = GameObject.FindGameObjectsWithTag("ForestTile");
				}

				if (GameObject.FindGameObjectsWithTag("MountainTile") != null)
				{
					MountainTiles = GameObject.FindGameObjectsWithTag("MountainTile");


				}
				AllTiles = ForestTiles.Concat(MountainTiles).ToArray();

				if (AllTiles.Length > 0)
				{
					foreach (GameObject go in AllTiles)
					{
						Destroy(go);
					}
				}
			}
			else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Sand)
			{
				if (GameObject.FindGameObjectsWithTag("ForestTile") != null)
				{
					ForestTiles = GameObject.FindGameObjectsWithTag("ForestTile");
				}

				if (GameObject.FindGameObjectsWithTag("MountainTile") != null)
				{
					MountainTiles = GameObject.FindGameObjectsWithTag("MountainTile");

				}
				AllTiles = ForestTiles.Concat(MountainTiles).ToArray();

				if (AllTiles.Length > 0)
				{
					foreach (GameObject go in AllTiles)
					{
						Destroy(go);
					}
				}
			}
			else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
			{
				if (GameObject.FindGameObjectsWithTag("SnowTile") != null)
				{
					SnowTiles = GameObject.FindGameObjectsWithTag("SnowTile");
				}

				if (GameObject.FindGameObjectsWithTag("BeachTile") != null)
				{
					BeachTiles = GameObject.FindGameObjectsWithTag("BeachTile");
				}

				AllTiles = SnowTiles.Concat(BeachTiles).ToArray();

				if (AllTiles.Length > 0)
				{
					foreach (GameObject go in AllTiles)
					{
						Destroy(go);
					}
				}
			}
		}


	}

	/// <summary>
	/// Shows the outfit container for the current environment, then the chosen variant inside it. A
	/// choice of 0 becomes 1, the first variant, and values above 4 leave the variants as they
	/// were. Called from Start and at each ChangePoint.
	/// </summary>
	public void ChangeOutfit()
	{
		if (UI_charCustom_AT_CL.forrestOutfitA == 0)
		{
			UI_charCustom_AT_CL.forrestOutfitA = 1;
		}
		if (UI_charCustom_AT_CL.snowOutfitA == 0)
		{
			UI_charCustom_AT_CL.snowOutfitA = 1;
		}
		if (UI_charCustom_AT_CL.beachOutfitA == 0)
		{
			UI_charCustom_AT_CL.beachOutfitA = 1;
		}
		if (UI_charCustom_AT_CL.mountOutfitA == 0)
		{
			UI_charCustom_AT_CL.mountOutfitA = 1;
		}


		if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Grass)
		{
			PlayerOutfits[0].SetActive(true);
			PlayerOutfits[1].SetActive(false);
			PlayerOutfits[2].SetActive(false);
			PlayerOutfits[3].SetActive(false);

			if (UI_charCustom_AT_CL.forrestOutfitA == 1)
			{
				disableAll(ForestOutfits);
				ForestOutfits[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.forrestOutfitA == 2)
			{
				disableAll(ForestOutfits);
				ForestOutfits[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.forrestOutfitA == 3)
			{
				disableAll(ForestOutfits);
				ForestOutfits[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.forrestOutfitA == 4)
			{
				disableAll(ForestOutfits);
				ForestOutfits[3].SetActive(true);
			}
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
		{
			PlayerOutfits[0].SetActive(false);
			PlayerOutfits[1].SetActive(true);
			PlayerOutfits[2].SetActive(false);
			PlayerOutfits[3].SetActive(false);

			if (UI_charCustom_AT_CL.snowOutfitA == 1)
			{
				disableAll(SnowOutfits);
				SnowOutfits[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.snowOutfitA == 2)
			{
				disableAll(SnowOutfits);
				SnowOutfits[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.snowOutfitA == 3)
			{
				disableAll(SnowOutfits);
				SnowOutfits[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.snowOutfitA == 4)
			{
				disableAll(SnowOutfits);
				SnowOutfits[3].SetActive(true);
			}
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Sand)
		{
			PlayerOutfits[0].SetActive(false);
			PlayerOutfits[1].SetActive(false);
			PlayerOutfits[2].SetActive(true);
			PlayerOutfits[3].SetActive(false);

			if (UI_charCustom_AT_CL.beachOutfitA == 1)
			{
				disableAll(BeachOutfits);
				BeachOutfits[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.beachOutfitA == 2)
			{
				disableAll(BeachOutfits);
				BeachOutfits[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.beachOutfitA == 3)
			{
				disableAll(BeachOutfits);
				BeachOutfits[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.beachOutfitA == 4)
			{
				disableAll(BeachOutfits);
				BeachOutfits[3].SetActive(true);
			}
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
		{
			PlayerOutfits[0].SetActive(false);
			PlayerOutfits[1].SetActive(false);
			PlayerOutfits[2].SetActive(false);
			PlayerOutfits[3].SetActive(true);

			if (UI_charCustom_AT_CL.mountOutfitA == 1)
			{
				disableAll(MountainOutfits);
				MountainOutfits[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.mountOutfitA == 2)
			{
				disableAll(MountainOutfits);
				MountainOutfits[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.mountOutfitA == 3)
			{
				disableAll(MountainOutfits);
				MountainOutfits[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.mountOutfitA == 4)
			{
				disableAll(MountainOutfits);
				MountainOutfits[3].SetActive(true);
			}
		}

	}

	/// <summary>
	/// Deactivates every object in the array; callers then activate the one chosen object.
	/// </summary>
	public void disableAll(GameObject[] list)
	{
		for (int i = 0; i < list.Length; i++)
		{
			list[i].SetActive(false);
		}
	}

	/// <summary>
	/// Returns the first active object in array order, or null when none is active.
	/// </summary>
	public GameObject checkAll(GameObject[] list)
	{
		for (int i = 0; i < list.Length; i++)
		{
			if (list[i].activeSelf == true)
			{
				return list[i];
			}

		}

		return null;
	}

	/// <summary>
	/// A choice of 0 becomes 1, and each value 1 to 18 shows the moustache at index value minus
	/// one. activeTash is read back from the array, so an unmatched value keeps whatever was
	/// already active.
	/// </summary>
	public void ChangeMoustache()
	{
		if (UI_charCustom_AT_CL.MoustacheChosenA == 0)
		{
			UI_charCustom_AT_CL.MoustacheChosenA = 1;
		}
		if (UI_charCustom_AT_CL.MoustacheChosenA == 1)
		{
			disableAll(Moustaches);
			Moustaches[0].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 2)
		{
			disableAll(Moustaches);
			Moustaches[1].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 3)
		{
			disableAll(Moustaches);
			Moustaches[2].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 4)
		{
			disableAll(Moustaches);
			Moustaches[3].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 5)
		{
			disableAll(Moustaches);
			Moustaches[4].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 6)
		{
			disableAll(Moustaches);
			Moustaches[5].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 7)
		{
			disableAll(Moustaches);
			Moustaches[6].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 8)
		{
			disableAll(Moustaches);
			Moustaches[7].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 9)
		{
			disableAll(Moustaches);
			Moustaches[8].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 10)
		{
			disableAll(Moustaches);
			Moustaches[9].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 11)
		{
			disableAll(Moustaches);
			Moustaches[10].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 12)
		{
			disableAll(Moustaches);
			Moustaches[11].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 13)
		{
			disableAll(Moustaches);
			Moustaches[12].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 14)
		{
			disableAll(Moustaches);
			Moustaches[13].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 15)
		{
			disableAll(Moustaches);
			Moustaches[14].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 16)
		{
			disableAll(Moustaches);
			Moustaches[15].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 17)
		{
			disableAll(Moustaches);
			Moustaches[16].SetActive(true);
		}
		else if (UI_charCustom_AT_CL.MoustacheChosenA == 18)
		{
			disableAll(Moustaches);
			Moustaches[17].SetActive(true);
		}

		activeTash = checkAll(Moustaches);

	}

	/// <summary>
	/// Works like ChangeOutfit: zero choices become 1, the environment's hat container is shown,
	/// and the chosen variant 1 to 4 is activated.
	/// </summary>
	public void ChangeHats()
	{
		if (UI_charCustom_AT_CL.forrestHatA == 0)
		{
			UI_charCustom_AT_CL.forrestHatA = 1;
		}
		if (UI_charCustom_AT_CL.snowHatA == 0)
		{
			UI_charCustom_AT_CL.snowHatA = 1;
		}
		if (UI_charCustom_AT_CL.beachHatA == 0)
		{
			UI_charCustom_AT_CL.beachHatA = 1;
		}
		if (UI_charCustom_AT_CL.mountHatA == 0)
		{
			UI_charCustom_AT_CL.mountHatA = 1;
		}

		if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Grass)
		{
			PlayerHats[0].SetActive(true);
			PlayerHats[1].SetActive(false);
			PlayerHats[2].SetActive(false);
			PlayerHats[3].SetActive(false);

			if (UI_charCustom_AT_CL.forrestHatA == 1)
			{
				disableAll(ForestHats);
				ForestHats[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.forrestHatA == 2)
			{
				disableAll(ForestHats);
				ForestHats[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.forrestHatA == 3)
			{
				disableAll(ForestHats);
				ForestHats[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.forrestHatA == 4)
			{
				disableAll(ForestHats);
				ForestHats[3].SetActive(true);
			}


		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
		{
			PlayerHats[0].SetActive(false);
			PlayerHats[1].SetActive(true);
			PlayerHats[2].SetActive(false);
			PlayerHats[3].SetActive(false);

			if (UI_charCustom_AT_CL.snowHatA == 1)
			{
				disableAll(SnowHats);
				SnowHats[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.snowHatA == 2)
			{
				disableAll(SnowHats);
				SnowHats[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.snowHatA == 3)
			{
				disableAll(SnowHats);
				SnowHats[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.snowHatA == 4)
			{
				disableAll(SnowHats);
				SnowHats[3].SetActive(true);
			}
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Sand)
		{
			PlayerHats[0].SetActive(false);
			PlayerHats[1].SetActive(false);
			PlayerHats[2].SetActive(true);
			PlayerHats[3].SetActive(false);

			if (UI_charCustom_AT_CL.beachHatA == 1)
			{
				disableAll(BeachHats);
				BeachHats[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.beachHatA == 2)
			{
				disableAll(BeachHats);
				BeachHats[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.beachHatA == 3)
			{
				disableAll(BeachHats);
				BeachHats[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.beachHatA == 4)
			{
				disableAll(BeachHats);
				BeachHats[3].SetActive(true);
			}
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
		{
			PlayerHats[0].SetActive(false);
			PlayerHats[1].SetActive(false);
			PlayerHats[2].SetActive(false);
			PlayerHats[3].SetActive(true);

			if (UI_charCustom_AT_CL.mountHatA == 1)
			{
				disableAll(MountainHats);
				MountainHats[0].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.mountHatA == 2)
			{
				disableAll(MountainHats);
				MountainHats[1].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.mountHatA == 3)
			{
				disableAll(MountainHats);
				MountainHats[2].SetActive(true);
			}
			else if (UI_charCustom_AT_CL.mountHatA == 4)
			{
				disableAll(MountainHats);
				MountainHats[3].SetActive(true);
			}
		}

	}

	/// <summary>
	/// Shrinks the collider, waits 0.8 seconds of scaled time, then restores full size only if the
	/// slide is still on. Duck_end stops this coroutine and restores the collider itself.
	/// </summary>
	public IEnumerator slide()
	{
			gameObject.GetComponent<BoxCollider>().size = new Vector3(.75f, .6f, .7f);
			yield return new WaitForSeconds(.8f);
			if(isDucking)
			{
				gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
			}
		    isDucking = false;
			
			yield return null;
	}

	/// <summary>
	/// Hides PlatformDes 0.3 seconds of scaled time after a SplitPath trigger.
	/// </summary>
	public IEnumerator DisableDestroyPoint()
	{
		yield return new WaitForSeconds(.3f);
		PlatformDes.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// Shows the stored level of the current environment; called from Start and on each environment
	/// change in Update.
	/// </summary>
	private void CheckEnvLevel()
	{
		switch (FloorGenerator_TORRILIN.curEnv)
		{
			case FloorGenerator_TORRILIN.Environments.Mountain:

				curEnvLvl.text = FloorGenerator_TORRILIN.MountLevel.ToString();
				break;
			case FloorGenerator_TORRILIN.Environments.Grass:

				curEnvLvl.text = FloorGenerator_TORRILIN.GrassLevel.ToString();

				break;
			case FloorGenerator_TORRILIN.Environments.Sand:

				curEnvLvl.text = FloorGenerator_TORRILIN.SandLevel.ToString();
				break;
			case FloorGenerator_TORRILIN.Environments.Snow:

				curEnvLvl.text = FloorGenerator_TORRILIN.SnowLevel.ToString();
				break;
			default:
				break;
		}
	}


	/// <summary>
	/// Forward headings, mapped in Update to North +x, East -z, South -x and West +z.
	/// </summary>
	public enum compass
	{
		North,
		East,
		South,
		West
	}
}
