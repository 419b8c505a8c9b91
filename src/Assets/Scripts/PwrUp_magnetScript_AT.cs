/*
 * Pulls coins to the player while the magnet power-up is on. A component with isMagnet set sits on
 * the player's position each frame. When its trigger meets a "Coins" object while
 * UI_powerUpScript_AT.magnetActive is true, it sets isHit on that coin's own copy of this script,
 * whose Update then moves the coin toward a point one unit forward of the player.
 */
using UnityEngine;

public class PwrUp_magnetScript_AT : MonoBehaviour
{
    public bool isMagnet;
    private float moveSpeed = 55f;
    public GameObject player;
    public bool isHit;
    // Start is called before the first frame update
    void Start()
    {

        isHit = false;
        player = GameObject.FindGameObjectWithTag("Player");
        // The coin moves at 2.5 times the player's speed, so a player speed of 20 gives 50 units
        // per second.
        moveSpeed = PlayerMove_TORRILIN.moveSpeed * 2.5f;
    }

    // Update is called once per frame
    void Update()
    {

        if (isMagnet)
        {
            transform.position = player.transform.position;
        }

        if (isHit)
        {
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position + (Vector3.forward), moveSpeed * Time.deltaTime);
        }
    }

    public void OnTriggerEnter(Collider col)
    {

        if (UI_powerUpScript_AT.magnetActive == true)
        {


            if (col.gameObject.tag == "Coins")
            {

                PwrUp_magnetScript_AT script = col.gameObject.GetComponent<PwrUp_magnetScript_AT>();
                script.isHit = true;
            }


        }

    }


    public void OnHome()
    {
         PlayerMove_TORRILIN.GoHome();

    }

    public void OnReplay()
    {
       PlayerMove_TORRILIN.restartlevel();
    }
}
