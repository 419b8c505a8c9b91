using UnityEngine;
using UnityEngine.UI;

public class LevelSelect_AT_DL_CL : MonoBehaviour {

    public static bool gameBegan;    //the run moves only once play is pressed
    public static int mountStatus;   //difficulty of each environment: 0 easy, 1 normal, 2 hard
    public static int grassStatus;
    public static int snowStatus;
    public static int sandStatus;

    public GameObject menu;
    public Text totalCoinsTxt;
    public Text totalGemsTxt;

    // Use this for initialization
    void Start ()
    {
        gameBegan = false;
        loadStats();
    }

    //shows the stored totals on the menu
    public void loadStats()
    {
        totalCoinsTxt.text = PlayerPrefs.GetInt("totalCoins", 0).ToString();
        totalGemsTxt.text = PlayerPrefs.GetInt("totalGems", 0).ToString();
    }

    //the play button: starts the run and hides the menu
    public void PlayGame()
    {
        gameBegan = true;
        menu.SetActive(false);
    }

    public void DropDownChangeMount(Dropdown_MW dropdown)
    {
        changeLevel(dropdown, ref mountStatus, ref FloorGenerator_TORRILIN.MountLevel, "mountLvl");
    }

    public void DropDownChangeGrass(Dropdown_MW dropdown)
    {
        changeLevel(dropdown, ref grassStatus, ref FloorGenerator_TORRILIN.GrassLevel, "grassLvl");
    }

    public void DropDownChangeSand(Dropdown_MW dropdown)
    {
        changeLevel(dropdown, ref sandStatus, ref FloorGenerator_TORRILIN.SandLevel, "sandLvl");
    }

    public void DropDownChangeSnow(Dropdown_MW dropdown)
    {
        changeLevel(dropdown, ref snowStatus, ref FloorGenerator_TORRILIN.SnowLevel, "snowLvl");
    }

    //"Easy", "Norm" or "Hard" sets the status (0-2), the level the floor generator uses (1-3) and the stored level
    void changeLevel(Dropdown_MW dropdown, ref int status, ref int level, string key)
    {
        status = dropdown.curActive == "Hard" ? 2 : dropdown.curActive == "Norm" ? 1 : 0;
        level = status + 1;
        PlayerPrefs.SetInt(key, level);
    }
}
