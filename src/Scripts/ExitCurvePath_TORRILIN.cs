/*
 * Runs when the player passes through the exit of a curved path. It records progress, advances the
 * bonus countdown, turns the player and tells the floor generator to respawn ahead. State is
 * shared through static fields on FloorGenerator_TORRILIN and PlayerMove_TORRILIN, and through
 * lookups of the objects tagged Player, FloorGenerator and power. The trigger's name decides the
 * turn: ExitTriggerR steps playerDir up the compass enum, and any other name steps it down. A
 * power-up present at the moment of exit is handled 1.5 seconds later by turnOn.
 */
using UnityEngine;

public class ExitCurvePath_TORRILIN : MonoBehaviour {

    void OnTriggerEnter(Collider node)
    {
        

        if(node.gameObject.tag == "Player")
        {
            switch(FloorGenerator_TORRILIN.curEnv)
            {
                // Run counters are kept per environment and per level; a level other than 2 or 3
                // adds nothing.
                case FloorGenerator_TORRILIN.Environments.Grass:
                    if (FloorGenerator_TORRILIN.GrassLevel == 2)
                        PlayerMove_TORRILIN.forMedRun++;
                    if (FloorGenerator_TORRILIN.GrassLevel == 3)
                        PlayerMove_TORRILIN.forHardRun++;
                    break;
                case FloorGenerator_TORRILIN.Environments.Mountain:
                    if (FloorGenerator_TORRILIN.MountLevel == 2)
                        PlayerMove_TORRILIN.mouMedRun++;
                    if (FloorGenerator_TORRILIN.MountLevel == 3)
                        PlayerMove_TORRILIN.mouHardRun++;
                    break;
                case FloorGenerator_TORRILIN.Environments.Sand:
                    if (FloorGenerator_TORRILIN.SandLevel == 2)
                        PlayerMove_TORRILIN.beaMedRun++;
                    if (FloorGenerator_TORRILIN.SandLevel == 3)
                        PlayerMove_TORRILIN.beaHardRun++;
                    break;
                case FloorGenerator_TORRILIN.Environments.Snow:
                    if (FloorGenerator_TORRILIN.SnowLevel == 2)
                        PlayerMove_TORRILIN.snoMedRun++;
                    if (FloorGenerator_TORRILIN.SnowLevel == 3)
                        PlayerMove_TORRILIN.snoHardRun++;
                    break;
            }
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMove_TORRILIN>().PlatformDes.SetActive(true);
            FloorGenerator_TORRILIN.envChange = true;
            // A spent countdown is rerolled to 5 through 10 (the upper bound is exclusive) before
            // this exit is counted. For example, a roll of 5 reaches 0 on the fifth exit, and the
            // exit after that rolls again.
            if (FloorGenerator_TORRILIN.bonusCountDown <= 0)
                FloorGenerator_TORRILIN.bonusCountDown = Random.Range(5, 11);
            FloorGenerator_TORRILIN.bonusCountDown--;
            if (FloorGenerator_TORRILIN.bonusCountDown <= 0)
            {
                FloorGenerator_TORRILIN.bonusCountDown = 0;
                GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>().count = 15;
                //set up the power up bonus
            }

            if (this.gameObject.name == "ExitTriggerR")
            {
                if (GameObject.FindGameObjectWithTag("power") != null)
                {
                    Invoke("turnOn", 1.5f);
                }
                FloorGenerator_TORRILIN.isLeft = false;
                // Direction wraps at both ends, treating North as the lowest compass value and
                // West as the highest.
                PlayerMove_TORRILIN.playerDir = PlayerMove_TORRILIN.playerDir + 1;

                if (PlayerMove_TORRILIN.playerDir > PlayerMove_TORRILIN.compass.West)
                {
                    PlayerMove_TORRILIN.playerDir = PlayerMove_TORRILIN.compass.North;
                }
            }
            else
            {
                if (GameObject.FindGameObjectWithTag("power") != null)
                {
                    Invoke("turnOn", 1.5f);
                }
                FloorGenerator_TORRILIN.isLeft = true;
                PlayerMove_TORRILIN.playerDir = PlayerMove_TORRILIN.playerDir - 1;

                if (PlayerMove_TORRILIN.playerDir < PlayerMove_TORRILIN.compass.North)
                {
                    PlayerMove_TORRILIN.playerDir = PlayerMove_TORRILIN.compass.West;
                }
            }

            // Yaw is set absolutely on the object that entered, not added to its current rotation,
            // so its facing always matches the new playerDir.
            switch(PlayerMove_TORRILIN.playerDir)
            {
                case PlayerMove_TORRILIN.compass.West:
                    node.transform.rotation = Quaternion.Euler(0, 0, 0);
                    break;
                case PlayerMove_TORRILIN.compass.East:
                    node.transform.rotation = Quaternion.Euler(0, 180, 0);
                    break;
                case PlayerMove_TORRILIN.compass.North:
                    node.transform.rotation = Quaternion.Euler(0, 90, 0);
                    break;
                case PlayerMove_TORRILIN.compass.South:
                    node.transform.rotation = Quaternion.Euler(0, -90, 0);
                    break;
                default:
                    break;
            }
            
            // Runs last, after isLeft and playerDir have been updated for this exit.
            GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>().count = 0;
            GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>().moveSpawner();
        }
    }

    void turnOn()
    {
        UI_powerUpScript_AT power = GameObject.FindGameObjectWithTag("power").GetComponent<UI_powerUpScript_AT>();
        // The power-up's effect is applied only if it is still active after the delay; powerUpUse
        // is set either way.
        if (power != null)
        {
            if (power.isActive == true)
            {
                {
                    power.UsePowerUp();
                }
            }
        }

        UI_powerUpScript_AT.powerUpUse = true;
    }
}
