/*
 * Runs a power-up slot: once startSpin is called, a coroutine cycles through four power-up icons
 * with a growing delay until the spin stops. A press during the spin lengthens the delay; a press
 * after it applies the power-up the spin landed on. The effect acts on PlayerMove_TORRILIN's
 * active moustache object and speed, and on static flags that other code can read. Update drains a
 * timer, shows what is left as the button's fill, and then reverts the effect through StopPowerUp
 * and hides the object. Start resets the statics and deactivates the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_powerUpScript_AT : MonoBehaviour
{
    //enum for type for powerups
    public enum PowerUps
    {
        Invincible,
        Magnet,
        Multiplyer,
        SlowMo
    }

    /// <summary>
    /// Indexed in enum order, 0 to 3, so it needs at least four sprites.
    /// </summary>
    public Sprite[] PowerUpImgs;
    public Button btn;
    public Image btnImg;
    public Material CurrentColour, Golden;
    Vector3 CurrentMoustacheScale;

    public bool isSpinning = false;
    public bool isActive = false;
    /// <summary>
    /// Current delay between icon changes; each step adds cycleSpeed, and the spin ends once it
    /// exceeds endCycle.
    /// </summary>
    public float cycleTime;
    float cycStart;
    public float cycleSpeed;
    public float endCycle;
    /// <summary>
    /// Full effect duration in seconds; PowerUpActiveTime counts down from it and is reset to it
    /// after each use.
    /// </summary>
    public float pwrUpActive;
    float PowerUpActiveTime;
    public static bool isCurPowerUp = false;
    public static int multiplyer = 1;
    public static bool isInvincible = false;
    public static bool magnetActive = false;
    public GameObject x2Text;

	public static bool powerUpUse;
    // Use this for initialization

    public PowerUps curActive;
    void Start ()
    {
        x2Text.SetActive(false);
        isCurPowerUp = false;
        // The button is taken from the first child; its Image fillAmount shows the time left,
        // which only shows visibly on a Filled image.
        btn = transform.GetChild(0).GetComponent <Button>();
        btnImg = btn.GetComponent<Image >() ;
        PowerUpActiveTime = pwrUpActive;
        curActive = PowerUps.Invincible;
        isActive = false;
        cycleTime = .1f;
        btn.image.sprite = PowerUpImgs[0];
        // Saving the 0.1 start delay lets each startSpin restart from the same speed.
        cycStart = cycleTime;
        multiplyer = 1;
        isInvincible = false;
        magnetActive = false;
        powerUpUse = true;
        // Start runs only once, so turning the object back on later does not repeat these resets.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// this methods start the spin again for looks 
    /// </summary>
    public void startSpin()
    {
        cycleTime = cycStart;
        // Random.Range with ints excludes the maximum, giving 0 to 99; each 25-value band has an
        // equal chance (60 selects Multiplyer). This only sets the starting icon, because the spin
        // then steps from it.
        int rnd = Random.Range(0, 100);
        if (rnd < 25)
        {
            curActive = PowerUps.Invincible;
        }
        else if (rnd < 50 && rnd > 24)
        {
            curActive = PowerUps.Magnet;
        }
        else if (rnd < 75 && rnd > 49)
        {
            curActive = PowerUps.Multiplyer;
        }
        else if (rnd < 100  && rnd > 74)
        {
            curActive = PowerUps.SlowMo;
        }
        isSpinning = true;
        StartCoroutine(cyclePowerups());
    }
    //cycle the images for display
    void cycleImage()
    {
        switch (curActive)
        {
            case PowerUps.Invincible:
                btn.image.sprite = PowerUpImgs[0];
                break;
            case PowerUps.Magnet:
                btn.image.sprite = PowerUpImgs[1];
                break;
            case PowerUps.Multiplyer:
                btn.image.sprite = PowerUpImgs[2];
                break;
            case PowerUps.SlowMo:
                btn.image.sprite = PowerUpImgs[3];
                break;
            default:
                break;
        }

    }
    //derate to the cycling
    public IEnumerator cyclePowerups()
    {
        while (isSpinning)
        {
            // Steps to the next enum value; the check below wraps past SlowMo back to Invincible.
            curActive = curActive+ 1;
            cycleTime += cycleSpeed;
             
            if (curActive >( PowerUps.SlowMo ))
            {
                curActive = PowerUps.Invincible;
            }
            // Past endCycle the flag is cleared, but this step still shows its icon and waits once
            // more before the loop exits; that icon is the curActive that UsePowerUp applies.
            if (cycleTime > endCycle)
            {
                isSpinning = false;
                StopCoroutine(cyclePowerups());
                yield return null;
            }
            cycleImage();
            yield return new WaitForSeconds(cycleTime);
        }
        yield return null;
    }
    //method called when the spin btn is pressed
    public void powerUpPress()
    {
        //slow the cycle
        if (isSpinning)
        {
            // Each press during the spin adds 0.035 s to the delay, so endCycle is reached in
            // fewer steps.
            cycleTime += .035f;
        }
        //set the used active and tun the method
        else if (!isActive && powerUpUse)
        {
            // Applies only when no effect is running and powerUpUse is set; the button stays
            // disabled until Update ends the effect.
            UsePowerUp();
            btn.interactable = false;
            isActive = true;
        }
    }
    // Update is called once per frame
    void Update ()
    {
        //if the power up is active run down the delay for its active time
        //then true off the power up
	    if (powerUpUse && isActive)
	    {
	        // With pwrUpActive 5, after 2 seconds the fill is 3/5 = 0.6.
	        if (PowerUpActiveTime > 0)
	        {
	            PowerUpActiveTime -= Time.deltaTime;
	            btnImg.fillAmount = PowerUpActiveTime/pwrUpActive;
	        }
	        else
	        {
                // StopPowerUp reverts whatever curActive names, so the timer is reset and the
                // effect undone before the object is hidden.
                isActive = false;
                PowerUpActiveTime = pwrUpActive;
	            btn.interactable = true;
	            btnImg.fillAmount = 1;
                isCurPowerUp = false;
                StopPowerUp();
                gameObject.SetActive(false);
            }
	    }
    }
    /// <summary>
    /// Cuse the power up 
    /// the method find the type of power up to use then activate it as needed
    /// this will give the power up for the set time 
    /// then turn it back off
    /// </summary>
    public void UsePowerUp()
    {
        // A zero vector marks the baseline as not yet cached. The first use stores the moustache
        // scale, its 2x and 1.3x copies, its material and the move speed, and every later use
        // reuses these values.
        if (startTashSize == new Vector3(0,0,0))
        {
            startTashSize = PlayerMove_TORRILIN.activeTash.transform.localScale;
            endTashSize = PlayerMove_TORRILIN.activeTash.transform.localScale * 2;
            endTashSize2 = PlayerMove_TORRILIN.activeTash.transform.localScale * 1.3f;
            if (PlayerMove_TORRILIN.activeTash.gameObject.GetComponent<Renderer>() != null)
            {
                CurrentColour = PlayerMove_TORRILIN.activeTash.gameObject.GetComponent<Renderer>().material;
            }
            else
            {
                // When the root has no Renderer, the first child's material is taken as the colour
                // to restore.
                CurrentColour = PlayerMove_TORRILIN.activeTash.gameObject.transform.GetChild(0).GetComponent<Renderer>().material;
            }
            spd = PlayerMove_TORRILIN.moveSpeed;
            // SlowMo sets the move speed to half the cached speed, and StopPowerUp restores the
            // full cached value.
            halfSpd = spd / 2;
        }
        switch (curActive)
        {
            case PowerUps.Invincible:
                isInvincible = true;
                CurrentMoustacheScale = PlayerMove_TORRILIN.activeTash.transform.localScale;
                PlayerMove_TORRILIN.activeTash.transform.localScale = endTashSize;
                
                break;
            case PowerUps.Magnet:
                magnetActive = true;
                // The magnet effect only adds a pulse animation here; magnetActive is the flag
                // other code can read.
                StartCoroutine(pulseTash(PlayerMove_TORRILIN.activeTash));
               

                break;
            case PowerUps.Multiplyer:
                multiplyer = 2;
                CurrentMoustacheScale = PlayerMove_TORRILIN.activeTash.transform.localScale;
                PlayerMove_TORRILIN.activeTash.transform.localScale = endTashSize2;
                if (PlayerMove_TORRILIN.activeTash.gameObject.GetComponent<Renderer>() != null)
                {
                    PlayerMove_TORRILIN.activeTash.gameObject.GetComponent<Renderer>().material = Golden;
                }
                else
                {
                    // This branch expects at least two children with Renderers and gives both the
                    // golden material.
                    PlayerMove_TORRILIN.activeTash.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Golden;
                    PlayerMove_TORRILIN.activeTash.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Golden;
                }
                break;
            case PowerUps.SlowMo:
                PlayerMove_TORRILIN.sloUsed+=1;
                PlayerMove_TORRILIN.moveSpeed = halfSpd;
                break;
            default:
                break;
        }
    }
    public IEnumerator pulseTash(GameObject tash)
    {

         
        // Starts from the cached baseline and grows x by 1.2 × deltaTime every 0.05 s until it is
        // 0.3 larger, then shrinks back, three times. At deltaTime 0.016 that is 0.0192 per step,
        // about 16 steps per half-pulse.
        tash.transform.localScale = startTashSize;
        float tashSize = tash.transform.localScale.x;
        float newTashSize = tashSize + .3f;
        while (tash.transform.localScale.x < newTashSize)
        {
            tash.transform.localScale += new Vector3(1.2f, 1.2f, 1.2f) * Time.deltaTime;
            yield return new WaitForSeconds(.05f);
        }
        while (tash.transform.localScale.x > tashSize)
        {
            tash.transform.localScale -= new Vector3(1.2f, 1.2f, 1.2f) * Time.deltaTime;
            yield return new WaitForSeconds(.05f);
        }
        while (tash.transform.localScale.x < newTashSize)
        {
            tash.transform.localScale += new Vector3(1.2f, 1.2f, 1.2f) * Time.deltaTime;
            yield return new WaitForSeconds(.05f);
        }
        while (tash.transform.localScale.x > tashSize)
        {
            tash.transform.localScale -= new Vector3(1.2f, 1.2f, 1.2f) * Time.deltaTime;
            yield return new WaitForSeconds(.05f);
        }
        while (tash.transform.localScale.x < newTashSize)
        {
            tash.transform.localScale += new Vector3(1.2f, 1.2f, 1.2f) * Time.deltaTime;
            yield return new WaitForSeconds(.05f);
        }
        while (tash.transform.localScale.x > tashSize)
        {
            tash.transform.localScale -= new Vector3(1.2f, 1.2f, 1.2f) * Time.deltaTime;
            yield return new WaitForSeconds(.05f);
        }
        // Snaps back to the exact baseline so the step-wise shrinking leaves no rounding error.
        tash.transform.localScale = startTashSize;
        yield return null;
        
         
    }

    Vector3 startTashSize;
    Vector3 endTashSize;
    Vector3 endTashSize2;
    Vector3 startRot;
    Vector3 endRot;
    float spd;
    float halfSpd;
    //stops the powerup
    public void StopPowerUp()
    {
        isActive = false;
        // Picks what to undo from curActive, so that value must still name the applied power-up
        // when this runs.
        switch (curActive)
        {
            case PowerUps.Invincible:
                isInvincible = false;
                // Restores the cached first-use baseline rather than CurrentMoustacheScale.
                PlayerMove_TORRILIN.activeTash.transform.localScale = startTashSize;
                break;
            case PowerUps.Magnet:
                magnetActive = false;
                PlayerMove_TORRILIN.activeTash.transform.localScale = startTashSize;
                break;
            case PowerUps.Multiplyer:
                multiplyer = 1;
                if (PlayerMove_TORRILIN.activeTash.gameObject.GetComponent<Renderer>() != null)
                {
                    PlayerMove_TORRILIN.activeTash.gameObject.GetComponent<Renderer>().material = CurrentColour;
                }
                else
                {
                    PlayerMove_TORRILIN.activeTash.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = CurrentColour;
                    PlayerMove_TORRILIN.activeTash.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = CurrentColour;
                }
                // The multiplier also resets the 1.3x scale after putting back the saved material.
                PlayerMove_TORRILIN.activeTash.transform.localScale = startTashSize;
                break;
            case PowerUps.SlowMo:
                PlayerMove_TORRILIN.moveSpeed = spd;
                break;
            default:
                break;
        }
    }
}
