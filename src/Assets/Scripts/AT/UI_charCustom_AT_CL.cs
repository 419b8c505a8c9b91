/*
 * Runs a character customisation shop. Each moustache, outfit and hat button calls one of the
 * select methods with its index. That method either equips an owned item or runs a two-click
 * purchase paid from the PlayerPrefs "totalGems" total. Ownership is saved in PlayerPrefs as a 1
 * under a key made of "Bought" plus the button object's string form. Start grants index 0 of every
 * category and then has the Check methods hide the price label and second child of every owned
 * button. Chosen items live in static fields as index plus one, and each change moves that
 * category's highlight object onto the chosen button and calls the player component's matching
 * Change method.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_charCustom_AT_CL : MonoBehaviour {

	[System.Serializable]
	public struct EnvStore {
	    public bool[] moustaches;
	    public bool[] mountUnlocked;
	    public bool[] snowUnlocked;
	    public bool[] forrestUnlocked;
	    public bool[] beachUnlocked;
	    public int mustDashPrice;
	    public int costumePrice;
	    public int hatPrice;
  }
  /// <summary>
  /// The single EnvStore instance. Start overwrites its arrays and prices, so values set in the
  /// Inspector do not last past Start.
  /// </summary>
  public EnvStore primark;

  /// <summary>
  /// Shop buttons, one array per category. On each button, child 0 carries a Text showing the price
  /// or "BUY?", and child 1 is hidden once the item is owned or is waiting for purchase
  /// confirmation.
  /// </summary>
  public GameObject[] allMustDashes;
  public GameObject[] mountOutfit;
  public GameObject[] forrOutfit;
  public GameObject[] beachOutfit;
  public GameObject[] snowOutfit;
  public GameObject[] mountHats;
  public GameObject[] forrHats;
  public GameObject[] beachHats;
  public GameObject[] snowHats;
  /// <summary>
  /// Highlight objects, one per category. Each is moved onto the position of whichever button in
  /// its category is currently equipped.
  /// </summary>
  public GameObject tashActive;
  public GameObject mountOutAct;
  public GameObject mountHatAct;
  public GameObject forOutAct;
  public GameObject forHatAct;
  public GameObject sanOutAct;
  public GameObject sanHatAct;
  public GameObject snoOutAct;
  public GameObject snoHatAct;
  /// <summary>
  /// Chosen items are stored as array index plus one. Start and the select methods convert with -1
  /// and +1: choosing button 2 stores 3. Being static, these values are shared by every instance of
  /// this class and outlive it, but they are not written to PlayerPrefs.
  /// </summary>
  public static int MoustacheChosenA = 0;
  // Mountain ones 
  public static int mountOutfitA = 0;
  public static int mountHatA = 0;
  // snow ones
  public static int snowOutfitA = 0;
  public static int snowHatA = 0;
  // beach ones 
  public static int beachOutfitA = 0;
  public static int beachHatA = 0;
  // forest ones 
  public static int forrestOutfitA = 0;
  public static int forrestHatA = 0;
  // Level select statistics
  public LevelSelect_AT_DL_CL levelSel;

  /// <summary>
  /// Index of the latest button clicked in each category, recorded on every click. A second
  /// consecutive click on the same unowned index confirms its purchase. The starting value 0 is an
  /// index that Start always marks owned.
  /// </summary>
  public int lastTashClicked = 0;
  public int lastMOClicked = 0;
  public int lastMHClicked = 0;

  public int lastFOClicked = 0;
  public int lastFHClicked = 0;

  public int lastBOClicked = 0;
  public int lastBHClicked = 0;

  public int lastSOClicked = 0;
  public int lastSHClicked = 0;

  /// <summary>
  /// Player component whose ChangeMoustache, ChangeOutfit and ChangeHats are called after the
  /// matching static choice is updated.
  /// </summary>
  public PlayerMove_TORRILIN ChangeCharacterStuff;

  void Start()
  {
    // Looked up at runtime, so when Start runs the scene needs an object tagged "Player" that
    // carries PlayerMove_TORRILIN.
    ChangeCharacterStuff = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMove_TORRILIN>();
    // The first item of each of the nine arrays is granted for free. Writing 1 again on later
    // starts changes nothing. This has to happen before the Check calls so those buttons lose
    // their price labels.
    PlayerPrefs.SetInt("Bought" + allMustDashes[0], 1);
    PlayerPrefs.SetInt("Bought" + mountOutfit[0], 1);
    PlayerPrefs.SetInt("Bought" + mountHats[0], 1);
    PlayerPrefs.SetInt("Bought" + snowOutfit[0], 1);
    PlayerPrefs.SetInt("Bought" + snowHats[0], 1);
    PlayerPrefs.SetInt("Bought" + forrOutfit[0], 1);
    PlayerPrefs.SetInt("Bought" + forrHats[0], 1);
    PlayerPrefs.SetInt("Bought" + beachOutfit[0], 1);
    PlayerPrefs.SetInt("Bought" + beachHats[0], 1);

    // Syncs button visuals with saved ownership. The Check methods only hide children and never
    // show them, so unowned buttons keep their scene layout. These calls run before the prices
    // below are assigned.
    CheckMoustaches();
    CheckMountainStuff();
    CheckSnowStuff();
    CheckForestStuff();
    CheckBeachStuff();

    // Unlock flags are rebuilt on every Start: 19 for moustaches and 8 for each environment
    // category.
    primark.moustaches = new bool[19];
    primark.mountUnlocked = new bool[8];
    primark.snowUnlocked = new bool[8];
    primark.forrestUnlocked = new bool[8];
    primark.beachUnlocked = new bool[8];
    
    // Runs 19 times. The inner guard stops the 8-long arrays from being indexed past their end: at
    // i = 8 only moustaches[8] is set.
    for (int i = 0; i < primark.moustaches.Length; i++)
    {
        primark.moustaches[i] = true;
        if (i < primark.mountUnlocked.Length)
        {
            primark.mountUnlocked[i] = true;
            primark.snowUnlocked[i] = true;
            primark.forrestUnlocked[i] = true;
            primark.beachUnlocked[i] = true;
        }
    }
    // After the loop, every flag is true except index 0 of each array.
    primark.moustaches[0] = false;
    primark.mountUnlocked[0] = false;
    primark.snowUnlocked[0] = false;
    primark.forrestUnlocked[0] = false;
    primark.beachUnlocked[0] = false;
    // Prices in gems: moustache 200, hat 25, outfit 50. All four outfit selects use costumePrice,
    // and all four hat selects use hatPrice.
    primark.mustDashPrice = 200;
    primark.hatPrice = 25;
    primark.costumePrice = 50;
    // Places each highlight from its static choice minus one. For example, MoustacheChosenA = 3
    // puts tashActive on allMustDashes[2].
    tashActive.transform.position = allMustDashes[MoustacheChosenA - 1].transform.position;
    mountOutAct.transform.position = mountOutfit[mountOutfitA - 1].transform.position;
    mountHatAct.transform.position = mountHats[mountHatA - 1].transform.position;
    
    snoOutAct.transform.position = snowOutfit[snowOutfitA - 1].transform.position;
    snoHatAct.transform.position = snowHats[snowHatA - 1].transform.position;

    forOutAct.transform.position = forrOutfit[forrestOutfitA - 1].transform.position;
    forHatAct.transform.position = forrHats[forrestHatA - 1].transform.position;

    sanOutAct.transform.position = beachOutfit[beachOutfitA - 1].transform.position;
    sanHatAct.transform.position = beachHats[beachHatA - 1].transform.position;
  }


	/// <summary>
	/// Handles a moustache button click. An owned item is equipped at once. An unowned item the
	/// player can afford shows "BUY?" on the first click and is bought on a repeated click. An
	/// unowned item the player cannot afford changes nothing except lastTashClicked.
	/// </summary>
	public void selectTash(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[id]) == 1)
		{
			// Stored as id + 1, so a static value of 0 is never a valid choice.
			MoustacheChosenA = id + 1;	
			tashActive.transform.position = allMustDashes[id].transform.position;	
			ChangeCharacterStuff.ChangeMoustache();
			// Undoes any "BUY?" prompt left on the previously clicked button by restoring its
			// price, black text colour and second child. Index 0 is skipped because Start always
			// marks it owned, so it never shows a prompt.
			if (lastTashClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + allMustDashes[lastTashClicked]) != 1)
				{
					allMustDashes[lastTashClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.mustDashPrice.ToString();
					allMustDashes[lastTashClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
					allMustDashes[lastTashClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// Compares against the saved gem total. PlayerPrefs.GetInt returns 0 for a missing
			// key, so with no "totalGems" saved no paid item is affordable.
			if (PlayerPrefs.GetInt("totalGems") >= primark.mustDashPrice)
			{
				Debug.Log("Clicked");
				// Confirmation compares against the previous click. With 230 gems, clicking button
				// 4 once shows "BUY?", and clicking 4 again buys it and leaves 30 gems. Clicking 4
				// then 6 moves the prompt to 6 instead.
				if (lastTashClicked != id)
				{
					// Before prompting on the new button, the old prompt is reverted if that
					// button is still unowned, so at most one button shows "BUY?".
					if (lastTashClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + allMustDashes[lastTashClicked]) != 1)
						{
							allMustDashes[lastTashClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.mustDashPrice.ToString();
							allMustDashes[lastTashClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					Debug.Log("Clicked");
					// Shows the prompt by replacing the price text and hiding the second child
					// until the next click.
					allMustDashes[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					allMustDashes[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// Spends the price and writes ownership first, so later clicks on this id take
					// the owned branch.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.mustDashPrice);
					PlayerPrefs.SetInt("Bought" + allMustDashes[id], 1);
					tashActive.transform.position = allMustDashes[id].transform.position;
					// Hides both children, the same as CheckMoustaches does for owned buttons on
					// later starts.
					allMustDashes[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					allMustDashes[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					MoustacheChosenA = id+ 1;
					// Called after the gem total has been reduced.
					levelSel.loadStats();
					ChangeCharacterStuff.ChangeMoustache();
				}
			}
		}
		// Recorded on every path, including equip and unaffordable clicks. Clicking any other
		// button between two clicks on an unowned item therefore starts its confirmation over.
		lastTashClicked = id;
	}

	/// <summary>
	/// Mountain outfit version of the same flow, priced at costumePrice (50). It updates
	/// mountOutfitA and calls ChangeOutfit.
	/// </summary>
	public void selectMO(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + mountOutfit[id]) == 1)
		{
			mountOutfitA = id + 1;
			mountOutAct.transform.position = mountOutfit[id].transform.position;
			ChangeCharacterStuff.ChangeOutfit();
			// Reverts a pending "BUY?" on the previous mountain outfit button when an owned one is
			// equipped. This branch restores the text and second child but not the text colour.
			if (lastMOClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + mountOutfit[lastMOClicked]) != 1)
				{
					mountOutfit[lastMOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
					mountOutfit[lastMOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// With 40 gems nothing happens beyond updating lastMOClicked, since 40 < 50.
			if (PlayerPrefs.GetInt("totalGems") >= primark.costumePrice)
			{
				// Two clicks in a row on the same unowned index complete the purchase. A different
				// index only moves the prompt.
				if (lastMOClicked != id)
				{
					if (lastMOClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + mountOutfit[lastMOClicked]) != 1)
						{
							mountOutfit[lastMOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
							mountOutfit[lastMOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
							mountOutfit[lastMOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					mountOutfit[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					mountOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// Deducts 50. For example, 120 gems become 70.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.costumePrice);
					PlayerPrefs.SetInt("Bought" + mountOutfit[id], 1);
					mountOutAct.transform.position = mountOutfit[id].transform.position;
					mountOutfit[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					mountOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					// Here loadStats runs before mountOutfitA is updated, whereas selectTash sets
					// the static first.
					levelSel.loadStats();
					mountOutfitA = id + 1;
					ChangeCharacterStuff.ChangeOutfit();
				}
			}
		}
		lastMOClicked = id;
	}

	/// <summary>
	/// Mountain hat flow, priced at hatPrice (25). Confirmed purchases and owned clicks set
	/// mountHatA and call ChangeHats.
	/// </summary>
	public void selectMH(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + mountHats[id]) == 1)
		{
			mountHatA = id + 1;
			mountHatAct.transform.position = mountHats[id].transform.position;
			ChangeCharacterStuff.ChangeHats();
			// Only a previously clicked unowned hat is reverted. An owned previous hat already has
			// both children hidden.
			if (lastMHClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + mountHats[lastMHClicked]) != 1)
				{
					mountHats[lastMHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
					mountHats[lastMHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// With 30 gems one hat can be bought, leaving 5, after which no further hat is
			// affordable.
			if (PlayerPrefs.GetInt("totalGems") >= primark.hatPrice)
			{
				// A repeated click on the same unowned hat is what confirms the purchase.
				if (lastMHClicked != id)
				{
					if (lastMHClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + mountHats[lastMHClicked]) != 1)
						{
							mountHats[lastMHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
							mountHats[lastMHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
							mountHats[lastMHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					mountHats[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					mountHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// The saved gem total falls by 25 and this hat's key is set to 1.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.hatPrice);
					PlayerPrefs.SetInt("Bought" + mountHats[id], 1);
					mountHatAct.transform.position = mountHats[id].transform.position;
					mountHats[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					mountHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					// loadStats runs after spending, followed by the static update and the player
					// refresh.
					levelSel.loadStats();
					mountHatA = id + 1;
					ChangeCharacterStuff.ChangeHats();
				}
			}
		}
		lastMHClicked = id;
	}

	/// <summary>
	/// Snow outfit flow. Same rules as selectMO, but it uses snowOutfit, snoOutAct and snowOutfitA.
	/// </summary>
	public void selectSO(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + snowOutfit[id]) == 1)
		{
			snowOutfitA = id + 1;
			snoOutAct.transform.position = snowOutfit[id].transform.position;
			ChangeCharacterStuff.ChangeOutfit();
			// Clears a leftover prompt on the previously clicked snow outfit if that item is still
			// unowned.
			if (lastSOClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + snowOutfit[lastSOClicked]) != 1)
				{
					snowOutfit[lastSOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
					snowOutfit[lastSOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// Requires at least costumePrice (50) gems saved under "totalGems".
			if (PlayerPrefs.GetInt("totalGems") >= primark.costumePrice)
			{
				// The first click on an unowned, affordable snow outfit only shows "BUY?". The
				// repeat click buys it.
				if (lastSOClicked != id)
				{
					if (lastSOClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + snowOutfit[lastSOClicked]) != 1)
						{
							snowOutfit[lastSOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
							snowOutfit[lastSOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
							snowOutfit[lastSOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					snowOutfit[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					snowOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// Spends 50 gems and saves ownership before the visuals change.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.costumePrice);
					PlayerPrefs.SetInt("Bought" + snowOutfit[id], 1);
					snoOutAct.transform.position = snowOutfit[id].transform.position;
					snowOutfit[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					snowOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					levelSel.loadStats();
					// Stored as id + 1, then the outfit refresh is called on the player component.
					snowOutfitA = id + 1;
					ChangeCharacterStuff.ChangeOutfit();
				}
			}
		}
		lastSOClicked = id;
	}

	/// <summary>
	/// Snow hat flow, priced at hatPrice (25), using snowHats, snoHatAct and snowHatA.
	/// </summary>
	public void selectSH(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + snowHats[id]) == 1)
		{
			snowHatA = id + 1;
			snoHatAct.transform.position = snowHats[id].transform.position;
			ChangeCharacterStuff.ChangeHats();
			// Reverting the prior button restores its price text and second child only when it is
			// still unowned.
			if (lastSHClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + snowHats[lastSHClicked]) != 1)
				{
					snowHats[lastSHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
					snowHats[lastSHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// Unaffordable clicks fall through with no visual change but still record
			// lastSHClicked.
			if (PlayerPrefs.GetInt("totalGems") >= primark.hatPrice)
			{
				// When the id differs from the last click, this click shows the prompt instead of
				// buying.
				if (lastSHClicked != id)
				{
					if (lastSHClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + snowHats[lastSHClicked]) != 1)
						{
							snowHats[lastSHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
							snowHats[lastSHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
							snowHats[lastSHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					snowHats[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					snowHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// The purchase lowers the gem total by 25 and writes the ownership key for
					// this hat.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.hatPrice);
					PlayerPrefs.SetInt("Bought" + snowHats[id], 1);
					snoHatAct.transform.position = snowHats[id].transform.position;
					snowHats[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					snowHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					levelSel.loadStats();
					// The static choice is set after loadStats and before ChangeHats.
					snowHatA = id + 1;
					ChangeCharacterStuff.ChangeHats();
				}
			}
		}
		lastSHClicked = id;
	}

	/// <summary>
	/// Forest outfit flow, priced at costumePrice (50), driving forOutAct and forrestOutfitA.
	/// </summary>
	public void selectFO(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + forrOutfit[id]) == 1)
		{
			forrestOutfitA = id + 1;
			forOutAct.transform.position = forrOutfit[id].transform.position;
			ChangeCharacterStuff.ChangeOutfit();
			// Restores the price display on the previously clicked forest outfit if it was left
			// showing "BUY?".
			if (lastFOClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + forrOutfit[lastFOClicked]) != 1)
				{
					forrOutfit[lastFOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
					forrOutfit[lastFOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// Affordability is checked against the same saved "totalGems" total used by every
			// category.
			if (PlayerPrefs.GetInt("totalGems") >= primark.costumePrice)
			{
				// A different id than last time means a prompt. The same id means a purchase.
				if (lastFOClicked != id)
				{
					if (lastFOClicked != 0)
					{
						// Alongside the price, this revert also resets the old button's text
						// colour to black.
						if (PlayerPrefs.GetInt("Bought" + forrOutfit[lastFOClicked]) != 1)
						{
							forrOutfit[lastFOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
							forrOutfit[lastFOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
							forrOutfit[lastFOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					forrOutfit[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					forrOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// Saved ownership and the reduced gem total are both written to PlayerPrefs.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.costumePrice);
					PlayerPrefs.SetInt("Bought" + forrOutfit[id], 1);
					forOutAct.transform.position = forrOutfit[id].transform.position;
					forrOutfit[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					forrOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					levelSel.loadStats();
					// Equips the new outfit using the index-plus-one convention.
					forrestOutfitA = id + 1;
					ChangeCharacterStuff.ChangeOutfit();
				}
			}
		}
		lastFOClicked = id;
	}

	/// <summary>
	/// Forest hat flow, priced at hatPrice (25), using forrHats, forHatAct and forrestHatA.
	/// </summary>
	public void selectFH(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + forrHats[id]) == 1)
		{
			forrestHatA = id + 1;
			forHatAct.transform.position = forrHats[id].transform.position;
			ChangeCharacterStuff.ChangeHats();
			// Clicking an owned forest hat also clears any prompt left on the last clicked unowned
			// one.
			if (lastFHClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + forrHats[lastFHClicked]) != 1)
				{
					forrHats[lastFHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
					forrHats[lastFHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// With fewer than 25 saved gems the click changes nothing but lastFHClicked.
			if (PlayerPrefs.GetInt("totalGems") >= primark.hatPrice)
			{
				// The confirmation click must repeat the same id with no other forest hat clicked
				// in between.
				if (lastFHClicked != id)
				{
					if (lastFHClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + forrHats[lastFHClicked]) != 1)
						{
							forrHats[lastFHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
							forrHats[lastFHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().color = Color.black;
							forrHats[lastFHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					forrHats[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					forrHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// The purchase deducts 25 gems and flags this hat as bought.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.hatPrice);
					PlayerPrefs.SetInt("Bought" + forrHats[id], 1);
					forHatAct.transform.position = forrHats[id].transform.position;
					forrHats[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					forrHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					// Stats are reloaded after the spend, then the hat is equipped.
					levelSel.loadStats();
					forrestHatA = id + 1;
					ChangeCharacterStuff.ChangeHats();
				}
			}
		}
		lastFHClicked = id;
	}

	/// <summary>
	/// Beach outfit flow, priced at costumePrice (50), using beachOutfit, sanOutAct and
	/// beachOutfitA.
	/// </summary>
	public void selectBO(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + beachOutfit[id]) == 1)
		{
			beachOutfitA = id + 1;
			sanOutAct.transform.position = beachOutfit[id].transform.position;
			ChangeCharacterStuff.ChangeOutfit();
			// Reverts a pending prompt on the previously clicked beach outfit when an owned one is
			// chosen.
			if (lastBOClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + beachOutfit[lastBOClicked]) != 1)
				{
					beachOutfit[lastBOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
					beachOutfit[lastBOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// The same 50-gem threshold as the other outfit categories.
			if (PlayerPrefs.GetInt("totalGems") >= primark.costumePrice)
			{
				if (lastBOClicked != id)
				{
					// Unlike most other categories' prompt branches, this revert restores the
					// price text and second child but leaves the text colour unchanged.
					if (lastBOClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + beachOutfit[lastBOClicked]) != 1)
						{
							beachOutfit[lastBOClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.costumePrice.ToString();
							beachOutfit[lastBOClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					beachOutfit[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					beachOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// For example, 75 gems become 25 after buying a beach outfit.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.costumePrice);
					PlayerPrefs.SetInt("Bought" + beachOutfit[id], 1);
					sanOutAct.transform.position = beachOutfit[id].transform.position;
					beachOutfit[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					beachOutfit[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					levelSel.loadStats();
					// Saves the choice as id + 1 before the outfit refresh.
					beachOutfitA = id + 1;
					ChangeCharacterStuff.ChangeOutfit();
				}
			}
		}
		lastBOClicked = id;
	}

	/// <summary>
	/// Beach hat flow, priced at hatPrice (25), using beachHats, sanHatAct and beachHatA.
	/// </summary>
	public void selectBH(int id)
	{
		if (PlayerPrefs.GetInt("Bought" + beachHats[id]) == 1)
		{
			beachHatA = id + 1;
			sanHatAct.transform.position = beachHats[id].transform.position;
			ChangeCharacterStuff.ChangeHats();
			// Restores the price and second child of the previously clicked beach hat if it is
			// still unowned.
			if (lastBHClicked != 0)
			{
				if (PlayerPrefs.GetInt("Bought" + beachHats[lastBHClicked]) != 1)
				{
					beachHats[lastBHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
					beachHats[lastBHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// The purchase path is entered only when at least 25 gems are saved.
			if (PlayerPrefs.GetInt("totalGems") >= primark.hatPrice)
			{
				if (lastBHClicked != id)
				{
					// The previous prompt is reverted here without resetting the text colour, the
					// same as selectBO.
					if (lastBHClicked != 0)
					{
						if (PlayerPrefs.GetInt("Bought" + beachHats[lastBHClicked]) != 1)
						{
							beachHats[lastBHClicked].gameObject.transform.GetChild(0).GetComponent<Text>().text = primark.hatPrice.ToString();
							beachHats[lastBHClicked].gameObject.transform.GetChild(1).gameObject.SetActive(true);
						}
					}
					beachHats[id].gameObject.transform.GetChild(0).GetComponent<Text>().text = "BUY?";
					beachHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					// Deducts 25 gems and records ownership under this hat's key.
					PlayerPrefs.SetInt("totalGems", PlayerPrefs.GetInt("totalGems") - primark.hatPrice);
					PlayerPrefs.SetInt("Bought" + beachHats[id], 1);
					sanHatAct.transform.position = beachHats[id].transform.position;
					beachHats[id].gameObject.transform.GetChild(0).gameObject.SetActive(false);
					beachHats[id].gameObject.transform.GetChild(1).gameObject.SetActive(false);
					levelSel.loadStats();
					// The static choice and the ChangeHats call follow loadStats.
					beachHatA = id + 1;
					ChangeCharacterStuff.ChangeHats();
				}
			}
		}
		lastBHClicked = id;
	}

	/// <summary>
	/// Hides both children of each owned moustache button, checking indices 0 through 17 one at a
	/// time. Unowned buttons are left as they are in the scene.
	/// </summary>
	void CheckMoustaches()
	{
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[0]) == 1)
		{
			allMustDashes[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[1]) == 1)
		{
			allMustDashes[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[2]) == 1)
		{
			allMustDashes[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[3]) == 1)
		{
			allMustDashes[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[4]) == 1)
		{
			allMustDashes[4].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[4].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[5]) == 1)
		{
			allMustDashes[5].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[5].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[6]) == 1)
		{
			allMustDashes[6].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[6].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[7]) == 1)
		{
			allMustDashes[7].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[7].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[8]) == 1)
		{
			allMustDashes[8].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[8].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[9]) == 1)
		{
			allMustDashes[9].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[9].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[10]) == 1)
		{
			allMustDashes[10].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[10].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[11]) == 1)
		{
			allMustDashes[11].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[11].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[12]) == 1)
		{
			allMustDashes[12].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[12].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[13]) == 1)
		{
			allMustDashes[13].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[13].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[14]) == 1)
		{
			allMustDashes[14].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[14].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[15]) == 1)
		{
			allMustDashes[15].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[15].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[16]) == 1)
		{
			allMustDashes[16].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[16].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + allMustDashes[17]) == 1)
		{
			allMustDashes[17].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			allMustDashes[17].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same check for mountain outfits and hats, covering indices 0 to 3 of each array.
	/// </summary>
	void CheckMountainStuff()
	{
		if (PlayerPrefs.GetInt("Bought" + mountOutfit[0]) == 1)
		{
			mountOutfit[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountOutfit[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountOutfit[1]) == 1)
		{
			mountOutfit[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountOutfit[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountOutfit[2]) == 1)
		{
			mountOutfit[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountOutfit[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountOutfit[3]) == 1)
		{
			mountOutfit[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountOutfit[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountHats[0]) == 1)
		{
			mountHats[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountHats[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountHats[1]) == 1)
		{
			mountHats[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountHats[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountHats[2]) == 1)
		{
			mountHats[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountHats[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + mountHats[3]) == 1)
		{
			mountHats[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			mountHats[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Snow version of the ownership check, covering the first four outfits and hats.
	/// </summary>
	void CheckSnowStuff()
	{
		if (PlayerPrefs.GetInt("Bought" + snowOutfit[0]) == 1)
		{
			snowOutfit[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowOutfit[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowOutfit[1]) == 1)
		{
			snowOutfit[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowOutfit[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowOutfit[2]) == 1)
		{
			snowOutfit[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowOutfit[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowOutfit[3]) == 1)
		{
			snowOutfit[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowOutfit[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowHats[0]) == 1)
		{
			snowHats[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowHats[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowHats[1]) == 1)
		{
			snowHats[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowHats[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowHats[2]) == 1)
		{
			snowHats[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowHats[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + snowHats[3]) == 1)
		{
			snowHats[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			snowHats[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Forest version of the ownership check, covering indices 0 to 3 of forrOutfit and forrHats.
	/// </summary>
	void CheckForestStuff()
	{
		if (PlayerPrefs.GetInt("Bought" + forrOutfit[0]) == 1)
		{
			forrOutfit[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrOutfit[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrOutfit[1]) == 1)
		{
			forrOutfit[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrOutfit[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrOutfit[2]) == 1)
		{
			forrOutfit[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrOutfit[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrOutfit[3]) == 1)
		{
			forrOutfit[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrOutfit[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrHats[0]) == 1)
		{
			forrHats[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrHats[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrHats[1]) == 1)
		{
			forrHats[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrHats[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrHats[2]) == 1)
		{
			forrHats[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrHats[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + forrHats[3]) == 1)
		{
			forrHats[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			forrHats[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Beach version of the ownership check, covering indices 0 to 3 of beachOutfit and beachHats.
	/// </summary>
	void CheckBeachStuff()
	{
		if (PlayerPrefs.GetInt("Bought" + beachOutfit[0]) == 1)
		{
			beachOutfit[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachOutfit[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachOutfit[1]) == 1)
		{
			beachOutfit[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachOutfit[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachOutfit[2]) == 1)
		{
			beachOutfit[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachOutfit[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachOutfit[3]) == 1)
		{
			beachOutfit[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachOutfit[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachHats[0]) == 1)
		{
			beachHats[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachHats[0].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachHats[1]) == 1)
		{
			beachHats[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachHats[1].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachHats[2]) == 1)
		{
			beachHats[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachHats[2].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Bought" + beachHats[3]) == 1)
		{
			beachHats[3].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			beachHats[3].gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}


}
