/*
 * Shows a difficulty dropdown whose container slides open or shut each frame, and passes the
 * chosen difficulty to the level-select object. Button handlers and the delayed setDefaults each
 * turn a number into the label "Easy", "Norm" or "Hard" in curActive. They then call the matching
 * terrain method on LevelSelect_TORRILIN_DL, passing this instance so it can read curActive.
 * setDefaults runs once, half a second after Start, and restores the saved difficulty for each of
 * the four terrains.
 */
using UnityEngine;
using UnityEngine.UI;
public class Dropdown_MW : MonoBehaviour {

    /// <summary>
    /// Found in Start by the child name "Container", which replaces any value set in the inspector.
    /// </summary>
    public RectTransform container;
    public bool isOpen;
    public Text TextField;
    public LevelSelect_AT_DL_CL LevelSelect_TORRILIN_DL;
    public int Counter;
    /// <summary>
    /// Shared output field: each handler sets it just before calling the level-select method, which
    /// reads it back through the passed instance.
    /// </summary>
    public string curActive = "Easy";
	// Use this for initialization
	void Start () {
        container = transform.FindChild("Container").GetComponent<RectTransform>();
        isOpen = false;
        Counter = 0;

        // Runs setDefaults once after 0.5 seconds; the string must match the method name exactly.
        Invoke("setDefaults", .5f);
	}
	
	// Update is called once per frame
	void Update () {
        var scale = container.localScale;

        // Eases the vertical scale toward 1 when open or 0 when closed; at 60 fps the factor is
        // 0.2, so from 0 the scale goes 0.2, 0.36, 0.49 and nears 1 without reaching it exactly.
        scale.y = Mathf.Lerp(scale.y, isOpen ? 1 : 0, Time.deltaTime * 12);
        container.localScale = scale;
        // Counter counts consecutive open frames and drops back to zero as soon as the dropdown is
        // closed.
        if (!isOpen)
        {
            Counter = 0;
        }
        else
        {
            Counter++;
            if (Counter >= 12)
            {
            }
        }
	}

    /// <summary>
    /// Copies the label of the clicked button's first child Text into the dropdown's visible text.
    /// </summary>
    public void updateText(Button but)
    {
        TextField.text = but.GetComponentInChildren<Text>().text;
    }

    public void OpenDropDown(Button but)
    {
        isOpen = true;
    }

    public void setDefaults()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved level becomes -1, matches
        // no branch, and that terrain gets no call; saved 1, 2, 3 map to Easy, Norm, Hard
        // (mountLvl 2 gives 1, so "Norm").
        var mtnLvl = PlayerPrefs.GetInt("mountLvl") - 1;
        var grassLvl = PlayerPrefs.GetInt("grassLvl") - 1;
        var sandLvl = PlayerPrefs.GetInt("sandLvl") - 1;
        var snowLvl = PlayerPrefs.GetInt("snowLvl") - 1;
        if (mtnLvl == 0)
        {
            curActive = "Easy";
            LevelSelect_TORRILIN_DL.DropDownChangeMount(this);
        }
        else if (mtnLvl == 1)
        {
            curActive = "Norm";
            LevelSelect_TORRILIN_DL.DropDownChangeMount(this);
        }
        else if (mtnLvl == 2)
        {
            curActive = "Hard";
            LevelSelect_TORRILIN_DL.DropDownChangeMount(this);
        }
        // Because curActive is shared, each terrain sets it right before its own call; once all
        // four blocks have run it holds the last matched terrain's label.
        if (grassLvl == 0)
        {
            curActive = "Easy";
            LevelSelect_TORRILIN_DL.DropDownChangeGrass(this);
        }
        else if (grassLvl == 1)
        {
            curActive = "Norm";
            LevelSelect_TORRILIN_DL.DropDownChangeGrass(this);
        }
        else if (grassLvl == 2)
        {
            curActive = "Hard";
            LevelSelect_TORRILIN_DL.DropDownChangeGrass(this);
        }

        if (sandLvl == 0)
        {
            curActive = "Easy";
            LevelSelect_TORRILIN_DL.DropDownChangeSand(this);
        }
        else if (sandLvl == 1)
        {
            curActive = "Norm";
            LevelSelect_TORRILIN_DL.DropDownChangeSand(this);
        }
        else if (sandLvl == 2)
        {
            curActive = "Hard";
            LevelSelect_TORRILIN_DL.DropDownChangeSand(this);
        }

        if (snowLvl == 0)
        {
            curActive = "Easy";
            LevelSelect_TORRILIN_DL.DropDownChangeSnow(this);
        }
        else if (snowLvl == 1)
        {
            curActive = "Norm";
            LevelSelect_TORRILIN_DL.DropDownChangeSnow(this);
        }
        else if (snowLvl == 2)
        {
            curActive = "Hard";
            LevelSelect_TORRILIN_DL.DropDownChangeSnow(this);
        }
    }
    public void DifficultySelectedSand(int id)
    {
        // Closing first lets Update shrink the container; an id outside 1 to 3 leaves curActive as
        // it was, yet the call below still sends that earlier value.
        isOpen = false;
        if (id == 1)
        {
            curActive = "Easy";

        }
        else if (id == 2)
        {
            curActive = "Norm";
        }
        else if (id == 3)
        {
            curActive = "Hard";
        }
        LevelSelect_TORRILIN_DL.DropDownChangeSand(this);
    }
    public void DifficultySelectedGrass(int id)
    {
        isOpen = false;
        if (id == 1)
        {
            curActive = "Easy";

        }
        else if (id == 2)
        {
            curActive = "Norm";
        }
        else if (id == 3)
        {
            curActive = "Hard";
        }
        LevelSelect_TORRILIN_DL.DropDownChangeGrass(this);
    }
    public void DifficultySelectedSnow(int id)
    {
        isOpen = false;
        if (id == 1)
        {
            curActive = "Easy";

        }
        else if (id == 2)
        {
            curActive = "Norm";
        }
        else if (id == 3)
        {
            curActive = "Hard";
        }
        LevelSelect_TORRILIN_DL.DropDownChangeSnow(this);
    }
    /// <summary>
    /// The rock choice is routed to DropDownChangeMount, the same method setDefaults uses for the
    /// saved mountLvl.
    /// </summary>
    public void DifficultySelectedRock(int id)
    {
        isOpen = false;
        if (id == 1)
        {
            curActive = "Easy";

        }
        else if (id == 2)
        {
            curActive = "Norm";
        }
        else if (id == 3)
        {
            curActive = "Hard";
        }
        LevelSelect_TORRILIN_DL.DropDownChangeMount(this);
    }
}
