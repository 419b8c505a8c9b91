/*
 * Fills one freshly spawned floor piece with an obstacle or pickups when it starts, and destroys
 * that piece's parent shortly after the player touches it. Start first copies four obstacle models
 * for the current environment into prefab, then picks one of two paths on the shared static
 * bonusCountDown. On the normal path, envLvlSetUp sets the spawn chances for the environment and
 * level, and the static spawn counters are counted down. Those counters are shared by every floor
 * piece, so they space pickups out across pieces rather than within one. On the bonus path, only
 * gems and paired coins are placed.
 */
using System;
using UnityEngine;
 
using UnityEngine.UI;
 
public class FloorScript_TORRILIN : MonoBehaviour 
{
    /// <summary>
    /// Lane anchors, indexed by lane; the rolls and the lane wrap-arounds assume three lanes, 0 to
    /// 2.
    /// </summary>
    public Transform[] teleportArray;
    /// <summary>
    /// Holds four obstacle models, overwritten in Start: slot 0 is used for cubes, 1 for tubes, 2
    /// for duck obstacles and 3 for long pieces.
    /// </summary>
    public GameObject[] prefab;
    public GameObject coinPrefab;
    public GameObject coinPrefabOver;
    public GameObject gemPrefab;
    public GameObject pwrUpPrefab;
	public FloorGenerator_TORRILIN FloorGenObject;
 
    GameObject parent;
    int currentObstPos;
    /// <summary>
    /// Percent thresholds compared against rolls of 0 to 99 in Start. These defaults stay in force
    /// whenever envLvlSetUp finds no matching environment or level.
    /// </summary>
    int emptyLaneChance = 55;
    int cubeSpawnChance = 50;
    int tubeSpawnChance = 90;
    int longSpawnChance = 0;
    int duckSpawnChance = 0;

	/// <summary>
	/// Sets the spawn thresholds and the shared coinWorth for the current environment and its level
	/// from 1 to 3. Any other level leaves the fields and coinWorth as they were. Start calls it
	/// before rolling, so the values it sets decide this piece.
	/// </summary>
	void envLvlSetUp()
	{
		switch (FloorGenerator_TORRILIN.curEnv)
		{
		case FloorGenerator_TORRILIN.Environments.Snow : 
			if(FloorGenerator_TORRILIN.SnowLevel == 1)
			{
				emptyLaneChance = 70; //70
				cubeSpawnChance = 50; //50
				tubeSpawnChance =70; //70
				duckSpawnChance = 0; //0
				longSpawnChance = 40; //40
				FloorGenerator_TORRILIN.coinWorth = 1;
			}
			///LEVEL 2
			else if(FloorGenerator_TORRILIN.SnowLevel == 2)
			{
				 emptyLaneChance = 75;//75
				 cubeSpawnChance = 50;//50
				 tubeSpawnChance =85; //85
				 duckSpawnChance = 0; //0
				 longSpawnChance = 90; //90
				FloorGenerator_TORRILIN.coinWorth = 2;
			}
			//// LEVEL 3
			else if(FloorGenerator_TORRILIN.SnowLevel == 3)
			{
				emptyLaneChance = 80;
				cubeSpawnChance = 35;
				tubeSpawnChance =77;
				longSpawnChance = 90; //90
				duckSpawnChance = 100;  //100
				FloorGenerator_TORRILIN.coinWorth = 3;	
			}
			break;
		case FloorGenerator_TORRILIN.Environments.Grass : 
			if(FloorGenerator_TORRILIN.GrassLevel == 1)
			{
				emptyLaneChance = 70; //70
				 cubeSpawnChance = 50; //50
				 tubeSpawnChance =70; //70
				 duckSpawnChance = 0;  //0
				 longSpawnChance = 40; //40
				FloorGenerator_TORRILIN.coinWorth = 1;
			}
			///LEVEL 2
			else if(FloorGenerator_TORRILIN.GrassLevel == 2)
			{
			
				 emptyLaneChance = 75; //75
				 cubeSpawnChance = 50; //50
				 tubeSpawnChance =85; //85
				 duckSpawnChance = 0; //0
				 longSpawnChance = 90; //90
				FloorGenerator_TORRILIN.coinWorth = 2;
			}
			//// LEVEL 3
			else if(FloorGenerator_TORRILIN.GrassLevel == 3)
			{
				emptyLaneChance = 80;
				cubeSpawnChance = 35;
				tubeSpawnChance =77;
				longSpawnChance = 90; //90
				duckSpawnChance = 100;  //100
				FloorGenerator_TORRILIN.coinWorth = 3;	
			}
			break;
		case FloorGenerator_TORRILIN.Environments.Sand : 
			if(FloorGenerator_TORRILIN.SandLevel == 1)
			{
				emptyLaneChance = 70; //70
				 cubeSpawnChance = 50; //50
				 tubeSpawnChance =70; //70
				 duckSpawnChance = 0;  //0
				 longSpawnChance = 40; //40
				FloorGenerator_TORRILIN.coinWorth = 1;
			}
			///LEVEL 2
			else if(FloorGenerator_TORRILIN.SandLevel == 2)
			{
			
				 emptyLaneChance = 75; //75
				 cubeSpawnChance = 50; //50
				 tubeSpawnChance =85; //85
				 duckSpawnChance = 0; //0
				 longSpawnChance = 100;
				FloorGenerator_TORRILIN.coinWorth = 2;
			}
			//// LEVEL 3
			else if(FloorGenerator_TORRILIN.SandLevel == 3)
			{
				emptyLaneChance = 80;
				cubeSpawnChance = 35;
				tubeSpawnChance =77;
				longSpawnChance = 90; //90
				duckSpawnChance = 100;  //100
				FloorGenerator_TORRILIN.coinWorth = 3;	
			}
			break;
		case FloorGenerator_TORRILIN.Environments.Mountain : 
			if(FloorGenerator_TORRILIN.MountLevel == 1)
			{
				emptyLaneChance = 70; //70
				 cubeSpawnChance = 50; //50
				 tubeSpawnChance =70; //70
				 duckSpawnChance = 0;  //0
				 longSpawnChance = 0;
				FloorGenerator_TORRILIN.coinWorth = 1;
			}
			///LEVEL 2
			else if(FloorGenerator_TORRILIN.MountLevel == 2)
			{
				 emptyLaneChance = 75; //75
				 cubeSpawnChance = 50; //50
				 tubeSpawnChance =85; //85
				 duckSpawnChance = 0; //0
				 longSpawnChance = 0; //0
				FloorGenerator_TORRILIN.coinWorth = 2;
			}
			//// LEVEL 3
			else if(FloorGenerator_TORRILIN.MountLevel == 3)
			{
				emptyLaneChance = 80; //80
				cubeSpawnChance = 40; //40
				tubeSpawnChance =78;  //78
				longSpawnChance = 0; //0
				duckSpawnChance = 0;  //0
				FloorGenerator_TORRILIN.coinWorth = 3;
			}
			break;
		default:
			break;
		}

	}     
    void Start()
	{
		// ObstacleModels is laid out in blocks of four per environment: Grass 0 to 3, Snow 4 to 7,
		// Mountain 8 to 11 and Sand 12 to 15.
		FloorGenObject = GameObject.FindGameObjectWithTag("FloorGenerator").GetComponent<FloorGenerator_TORRILIN>();	
		if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Grass)
		{
			prefab[0] = FloorGenObject.ObstacleModels[0];
			prefab[1] = FloorGenObject.ObstacleModels[1];
			prefab[2] = FloorGenObject.ObstacleModels[2];
			prefab[3] = FloorGenObject.ObstacleModels[3];
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
		{
			prefab[0] = FloorGenObject.ObstacleModels[4];
			prefab[1] = FloorGenObject.ObstacleModels[5];
			prefab[2] = FloorGenObject.ObstacleModels[6];
			prefab[3] = FloorGenObject.ObstacleModels[7];
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
		{
			prefab[0] = FloorGenObject.ObstacleModels[8];
			prefab[1] = FloorGenObject.ObstacleModels[9];
			prefab[2] = FloorGenObject.ObstacleModels[10];
			prefab[3] = FloorGenObject.ObstacleModels[11];
		}
		else if (FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Sand)
		{
			prefab[0] = FloorGenObject.ObstacleModels[12];
			prefab[1] = FloorGenObject.ObstacleModels[13];
			prefab[2] = FloorGenObject.ObstacleModels[14];
			prefab[3] = FloorGenObject.ObstacleModels[15];
		}
		// Normal generation runs while bonusCountDown is above zero. At zero or below, the
		// bonus-round branch at the end runs instead.
		if(FloorGenerator_TORRILIN.bonusCountDown>0)
		{

		envLvlSetUp();//seting up env  

        // Each new piece counts the shared cooldowns down by one, stopping at 0. A pickup spawns
        // only at 0 and then resets its counter. For example, a coin reset to 4 reads 3, 2, 1 and
        // 0 on the next four pieces, so the fourth piece after it can spawn a coin again.
        FloorGenerator_TORRILIN.CoinSpawnCount--;
        if (FloorGenerator_TORRILIN.CoinSpawnCount < 0) 
		{
            FloorGenerator_TORRILIN.CoinSpawnCount = 0;
        }
        FloorGenerator_TORRILIN.pwrSpawnCount--;
        if (FloorGenerator_TORRILIN.pwrSpawnCount < 0) 
		{
            FloorGenerator_TORRILIN.pwrSpawnCount = 0;
        }
        FloorGenerator_TORRILIN.gemSpawnCount--;
        if (FloorGenerator_TORRILIN.gemSpawnCount < 0) 
		{
            FloorGenerator_TORRILIN.gemSpawnCount = 0;
        }
        GetComponent<Renderer>().material.SetFloat("_Curvature", PlayerMove_TORRILIN.CurvaeAmmount);
		// Random.Range with ints excludes the upper bound, so x is 0 to 99 and y is lane 0, 1 or
		// 2.
		int x = UnityEngine.Random.Range (0, 100);  // chance of empty lane
		int y = UnityEngine.Random.Range (0,3);     // lane to spawn in
		parent = GameObject.Find ("EnvObjects");

		// With emptyLaneChance 70, rolls of 70 to 99 (30%) leave lane y free of obstacles and may
		// place pickups there. Rolls of 0 to 69 place an obstacle.
		if (x >= emptyLaneChance) 
		{
			int coinChance = UnityEngine.Random.Range (0,100);
			int gemChance = UnityEngine.Random.Range (0,100);
			int pwrChance = UnityEngine.Random.Range (0,100);
			// A roll below 99 passes 99 times in 100, so the cooldown counter is what mostly
			// decides whether a pickup appears.
			if(coinChance <99 && FloorGenerator_TORRILIN.CoinSpawnCount == 0)
			{
				GameObject Coin = Instantiate(coinPrefab,teleportArray[y].position,Quaternion.identity);
				Coin.transform.parent = gameObject.transform;
				Coin.transform.localRotation = Quaternion.Euler(0,-90f,0);
				FloorGenerator_TORRILIN.CoinSpawnCount = 4;
			}		
			if(gemChance <99 && FloorGenerator_TORRILIN.gemSpawnCount == 0)
			{
				GameObject Gem = Instantiate(gemPrefab,teleportArray[y].position,Quaternion.identity);
				Gem.transform.parent = gameObject.transform;
				// Gem cooldown becomes 11 to 29 pieces.
				FloorGenerator_TORRILIN.gemSpawnCount = UnityEngine.Random.Range(11,30);
			}
			if(pwrChance <99 && FloorGenerator_TORRILIN.pwrSpawnCount == 0)
			{
				// The power-up goes one lane to the right, wrapping from the last lane back to 0,
				// so it does not share lane y with a coin or gem.
				int pwrLane = y+1;
				if(pwrLane == teleportArray.Length)
				{
					pwrLane = 0;
				}
				GameObject PwrUp = Instantiate(pwrUpPrefab,teleportArray[pwrLane].position,Quaternion.Euler(0,120,0));
				PwrUp.transform.parent = gameObject.transform;
				// Power-up cooldown becomes 14 to 34 pieces.
				FloorGenerator_TORRILIN.pwrSpawnCount = UnityEngine.Random.Range(14,35);
			}
		} 
		else
		{
			// The thresholds are tested in order: cube, tube, long, then duck. Each later test is
			// reached only when chance is at least every earlier threshold. A roll that passes
			// none leaves num at 0, giving a cube. At Grass level 1, 0 to 49 gives a cube, 50 to
			// 69 a tube, and 70 to 99 also gives a cube, because long (40) and duck (0) cannot be
			// reached.
			int chance = UnityEngine.Random.Range (0,100); // Changes what type of struct will spawn
			int num = 0;
			int coin=0;
			if(chance < cubeSpawnChance)
			{
				num = 0;
				if(FloorGenerator_TORRILIN.CoinSpawnCount == 0)
				{
					int overChance = UnityEngine.Random.Range(0,100);
					// Half the time the coin is placed in the obstacle's own lane using
					// coinPrefabOver. Otherwise a normal coin goes in a neighbouring lane.
					if(overChance <50)
					{
						GameObject Coin2 = Instantiate(coinPrefabOver,teleportArray[y].position,Quaternion.identity);
						Coin2.transform.parent = gameObject.transform;
						Coin2.transform.localRotation = Quaternion.Euler(0,-90f,0);
						FloorGenerator_TORRILIN.CoinSpawnCount = 4;
					}
					else
					{
						int sideChance = UnityEngine.Random.Range(0,100);
						if(sideChance<50)
						{
							// Neighbour lane: right wraps from the end back to 0, and left wraps
							// from -1 to 2.
							coin = y +1; // spawn to the right
							if(coin == teleportArray.Length)
							{
								coin =0;
							}	
						}
						else
						{
							coin = y -1;
							if(coin <0)
							{
								coin = 2;
							}
						}
						GameObject Coin2 = Instantiate(coinPrefab,teleportArray[coin].position,Quaternion.identity);
						Coin2.transform.parent = gameObject.transform;
						Coin2.name = "coin_side";
						Coin2.transform.localRotation = Quaternion.Euler(0,-90f,0);
						FloorGenerator_TORRILIN.CoinSpawnCount = 4;
					}
				}
			}				
			else if(chance < tubeSpawnChance)
			{
				num = 1;
				if(FloorGenerator_TORRILIN.CoinSpawnCount == 0)
				{
					int sideChance = UnityEngine.Random.Range(0,100);
					if(sideChance <50)
					{
						// Tubes only get a side coin, chosen with the same neighbour-lane wrap as
						// cubes.
						coin = y +1; // spawn to the right
						if(coin == teleportArray.Length)
						{
							coin =0;
						}	
					}
					else
					{
						coin = y -1;
						if(coin <0)
						{
							coin = 2;
						}
					}
					GameObject Coin2 = Instantiate(coinPrefab,teleportArray[coin].position,Quaternion.identity);
					Coin2.transform.parent = gameObject.transform;
					Coin2.name = "coin_side";
					Coin2.transform.localRotation = Quaternion.Euler(0,-90f,0);
					FloorGenerator_TORRILIN.CoinSpawnCount = 4;
				}
			}
			else if(chance < longSpawnChance)
			{
				num = 3;
			}
			else if(chance < duckSpawnChance)
			{
				num = 2;
			}

			// The obstacle is parented to this floor piece, so it is destroyed together with the
			// piece.
			GameObject go = Instantiate (prefab[num], teleportArray [y].position, Quaternion.identity);
			go.transform.parent = gameObject.transform;
			go.name = "envObstacle";
			// alter each environment


			if(num == 0)
			{
				// Cubes get per-environment corrections. Snow cubes are rotated, raised 1.1 and
				// have their first child rescaled. Mountain cubes are lowered 0.35 and all other
				// cubes 0.25.
				if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
				{
					go.transform.rotation = Quaternion.Euler(0,0,0);
					go.transform.GetChild(0).transform.rotation = Quaternion.Euler(-90,90,0);
					go.SetActive(true);
					go.transform.position += new Vector3(0,1.1f,0);
					go.transform.GetChild(0).transform.localScale = new Vector3(300,350,350);
				}
				else if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
				{
					go.transform.localPosition -= new Vector3(0,0.35f,0);
				}
				else
					go.transform.localPosition -= new Vector3(0,0.25f,0);
			}
			else if(num == 3)
			{
				go.transform.localPosition -= new Vector3(0,0.25f,0);
				if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
				{
					go.transform.GetChild(0).transform.rotation = Quaternion.Euler(0,90,0);
					go.transform.localRotation = Quaternion.identity;
				}
				else
					go.transform.localRotation = Quaternion.Euler(0,90,0);
				// check what lane it is in
				if(y == 2)
				{
					go.transform.localPosition += new Vector3(0.175f,0,0);
					go.name = "lftPiece";
				}
				else if(y == 0)
				{
					go.transform.localPosition -= new Vector3(0.175f,0,0);

					go.name = "rghtPiece";
				}
			}
			else if(num == 1)
			{
				// Sand and Grass tubes get the same raise, rotation and child rescale as Snow
				// cubes. Snow tubes are lowered 3 instead.
				if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Sand)
				{
					go.transform.rotation = Quaternion.Euler(0,0,0);
					go.transform.GetChild(0).transform.rotation = Quaternion.Euler(-90,90,0);
					go.SetActive(true);
					go.transform.position += new Vector3(0,1.1f,0);
					go.transform.GetChild(0).transform.localScale = new Vector3(300,350,350);
				}
				if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Grass)
				{
					go.transform.rotation = Quaternion.Euler(0,0,0);
					go.transform.GetChild(0).transform.rotation = Quaternion.Euler(-90,90,0);
					go.SetActive(true);
					go.transform.position += new Vector3(0,1.1f,0);
					go.transform.GetChild(0).transform.localScale = new Vector3(300,350,350);
				}
				if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
				{
					go.transform.position -= new Vector3(0,3,0);
				}
			}

			else if(num == 2)
			{
				// Duck obstacles ignore lane y: they are always placed over the middle lane, 3.1
				// above it.
				go.transform.position = teleportArray[1].position + new Vector3(0,3.1f,0);
				go.transform.localRotation = Quaternion.Euler(0,-90,0);
			}

		}	
		}

		else //------------Bonus Round--------------// 
		{
        	GetComponent<Renderer>().material.SetFloat("_Curvature", PlayerMove_TORRILIN.CurvaeAmmount);
			// Both bonus counters count down on every bonus piece. A gem takes priority, so coins
			// are skipped on the piece where the gem counter reaches exactly 0. Because of this,
			// coinSpawnBonus can go below 0, which is why it is tested with <= 0.
			FloorGenerator_TORRILIN.gemSpawnBonusCount--;
			FloorGenerator_TORRILIN.coinSpawnBonus--;
			if(FloorGenerator_TORRILIN.gemSpawnBonusCount == 0)
	        {
	           int gemLane = UnityEngine.Random.Range (0,3);
	           GameObject Gem = Instantiate(gemPrefab,teleportArray[gemLane].position,Quaternion.identity);
	           Gem.transform.parent = gameObject.transform;
	           FloorGenerator_TORRILIN.gemSpawnBonusCount = FloorGenerator_TORRILIN.gemSpawnStart;
	        }
         	else if(FloorGenerator_TORRILIN.coinSpawnBonus <= 0)
	        {
	        	int p1 = UnityEngine.Random.Range (0, 3);
	        	int p2 = UnityEngine.Random.Range (0,3);
	        	// Two coins go in different lanes. If the rolls match, p1 moves one lane right,
	        	// wrapping from 2 to 0. For example, p1 = p2 = 2 gives coins in lanes 0 and 2.
	        	if(p1 == p2)
	        	{
	           		p1++;
	           		if(p1 >2) p1 = 0;
	           	}
	           
	           GameObject Coin2 = Instantiate(coinPrefab,teleportArray[p1].position,Quaternion.identity);
	           Coin2.transform.parent = gameObject.transform;
	           Coin2.name = "coin_bonus";
	           Coin2.transform.localRotation = Quaternion.Euler(0,-90f,0);
	           
	           Coin2 = Instantiate(coinPrefab,teleportArray[p2].position,Quaternion.identity);
	           Coin2.transform.parent = gameObject.transform;
	           Coin2.name = "coin_bonus";
	           Coin2.transform.localRotation = Quaternion.Euler(0,-90f,0);
	           
	           // With this reset, the next coin pair normally appears two pieces later.
	           FloorGenerator_TORRILIN.coinSpawnBonus = 2;
	        }
		}

	}
	void OnCollisionEnter(Collision Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            // Destroys the parent object two seconds after the player touches this piece, which
            // also removes everything spawned under it.
            Destroy(transform.parent.gameObject, 2);
        }
    }
}
