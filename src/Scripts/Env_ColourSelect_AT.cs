/*
 * Sets the texture and signs of a spawned piece of track once, at Start, from the floor
 * generator's current environment. The object's tag picks the mode. Pieces tagged neither enemy
 * nor Player copy the generator's shared floor texture. Enemy-tagged pieces take one of four
 * object textures, chosen by environment and by whether they are the cube part. Split-path pieces
 * also switch on one sign per side. A split-path piece touched by the player removes itself and
 * its grandparent six seconds later, and OnDestroy frees the per-object material that the texture
 * writes create.
 */
using UnityEngine;

public class Env_ColourSelect_AT : MonoBehaviour {

    public Texture curText;
    /// <summary>
    /// Indexed 0 to 3 by the environment switches in Start, so it needs at least four textures
    /// whenever isObj ends up set.
    /// </summary>
    public Texture [] objText;
    public bool isObj;     //if this is a object or environment
    /// <summary>
    /// Set only from the Player tag in Start; it keeps the player's material from being destroyed
    /// in OnDestroy.
    /// </summary>
    private bool isPlayer;    // set to this game object is the player
    public bool isCube;   //is this the cube part of the objects
    public bool splitPath;      //if this is a split path

    /// <summary>
    /// Both sign arrays need four entries when splitPath is set; for each known environment Start
    /// leaves exactly one of the four active per side.
    /// </summary>
    public GameObject[] leftSign;
    public GameObject[] rightSign;


    // Use this for initialization
    void Start ()
    {
        // The enemy tag forces isObj on even if it was left off in the Inspector; the Player tag
        // is checked only when the tag is not enemy.
        if (this.gameObject.tag == "enemy")
            isObj = true;
        else if (this.gameObject.tag == "Player")
            isPlayer = true;

        if ((!isObj && !isPlayer))            // if its not an object if the player
        {
            // Floor pieces take whatever texture the generator holds at their Start, so pieces
            // spawned after an environment change pick up the new one.
            curText = FloorGenerator_TORRILIN.curText;
            gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", curText);
        }
        else if (isObj == true)                 //if its an object
        {
            // Cube and outer parts map the same environment to different indices, e.g. Snow gives
            // objText[3] on the cube and objText[2] on the outer part; any other environment value
            // leaves the material unchanged.
            if (isCube == true)                    // if its the cube section of the object
            {
                switch (FloorGenerator_TORRILIN.curEnv)
                {
                    case FloorGenerator_TORRILIN.Environments.Snow:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[3]);
                        break;
                    case FloorGenerator_TORRILIN.Environments.Grass:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[2]);
                        break;
                    case FloorGenerator_TORRILIN.Environments.Sand:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[1]);
                        break;
                    case FloorGenerator_TORRILIN.Environments.Mountain:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[0]);
                        break;
                    default:
                        break;
                }
            }
            else                                    //if its the outer part of the object
            {
                switch (FloorGenerator_TORRILIN.curEnv)
                {
                    case FloorGenerator_TORRILIN.Environments.Snow:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[2]);
                        break;
                    case FloorGenerator_TORRILIN.Environments.Grass:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[3]);
                        break;
                    case FloorGenerator_TORRILIN.Environments.Sand:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[3]);
                        break;
                    case FloorGenerator_TORRILIN.Environments.Mountain:
                        gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", objText[2]);
                        break;
                    default:
                        break;
                }
            }
        }

        // Sign setup is independent of the texture choice above, so a piece can be both a textured
        // floor piece and a split path.
        if(splitPath)
        {

            SetEnvTextL();
            SetEnvTextR();

        }

    }

    // the renderer's own copy of its material, made by reading .material, is not freed with the object
    void OnDestroy()
    {
        if (!isPlayer)
            Destroy(gameObject.GetComponent<Renderer>().material);
    }
	
    void OnCollisionEnter(Collision Other)
    {
        // Both tags are checked, so only the player touching a split-path piece starts its
        // removal. The code expects the piece to have a parent; only the grandparent is tested for
        // null.
        if(this.gameObject.tag == "SplitPath" && Other.gameObject.tag == "Player")
        {
            Destroy(gameObject, 6f);
            if(gameObject.transform.parent.transform.parent != null)
                Destroy(gameObject.transform.parent.transform.parent.gameObject, 6f);
        }
    }

    /// <summary>
    /// Left sign per environment: Sand shows index 0, Grass 1, Snow 2, Mountain 3. The right side
    /// uses a different order, so each environment lights different indices on the two sides.
    /// </summary>
    void SetEnvTextL()
    {
        switch (FloorGenerator_TORRILIN.curEnv)
        {
            case FloorGenerator_TORRILIN.Environments.Grass:
                leftSign[0].SetActive(false);
                leftSign[1].SetActive(true);
                leftSign[2].SetActive(false);
                leftSign[3].SetActive(false);
                break;
            case FloorGenerator_TORRILIN.Environments.Mountain:
                leftSign[0].SetActive(false);
                leftSign[1].SetActive(false);
                leftSign[2].SetActive(false);
                leftSign[3].SetActive(true);
                break;
            case FloorGenerator_TORRILIN.Environments.Sand:
                leftSign[0].SetActive(true);
                leftSign[1].SetActive(false);
                leftSign[2].SetActive(false);
                leftSign[3].SetActive(false);
                break;
            case FloorGenerator_TORRILIN.Environments.Snow:
                leftSign[0].SetActive(false);
                leftSign[1].SetActive(false);
                leftSign[2].SetActive(true);
                leftSign[3].SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Right sign per environment: Snow shows index 0, Mountain 1, Sand 2, Grass 3. Each case
    /// writes all four entries, so the result does not depend on which signs were active before.
    /// </summary>
    void SetEnvTextR()
    {
        switch (FloorGenerator_TORRILIN.curEnv)
        {
            case FloorGenerator_TORRILIN.Environments.Grass:
                rightSign[0].SetActive(false);
                rightSign[1].SetActive(false);
                rightSign[2].SetActive(false);
                rightSign[3].SetActive(true);
                break;
            case FloorGenerator_TORRILIN.Environments.Mountain:
                rightSign[0].SetActive(false);
                rightSign[1].SetActive(true);
                rightSign[2].SetActive(false);
                rightSign[3].SetActive(false);
                break;
            case FloorGenerator_TORRILIN.Environments.Sand:
                rightSign[0].SetActive(false);
                rightSign[1].SetActive(false);
                rightSign[2].SetActive(true);
                rightSign[3].SetActive(false);
                break;
            case FloorGenerator_TORRILIN.Environments.Snow:
                rightSign[0].SetActive(true);
                rightSign[1].SetActive(false);
                rightSign[2].SetActive(false);
                rightSign[3].SetActive(false);
                break;
            default:
                break;
        }
    }
}
