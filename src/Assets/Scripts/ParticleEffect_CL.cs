/*
 * Runs the environment's particle effect change once, after a short start-up delay. Update adds
 * frame time to DelayTimer until it passes 0.1 seconds, then pins it at exactly 0.1 and calls
 * ChangeParticleSystem. At exactly 0.1, neither branch in Update matches, so the call repeats only
 * if DelayTimer is changed from outside. Only Snow level 1 does anything: it toggles
 * SnowSystem_Easy between playing and stopped.
 */
using UnityEngine;

public class ParticleEffect_CL : MonoBehaviour 
{
	public ParticleSystem SnowSystem_Easy;

	/// <summary>
	/// Starts true in Start, so the first snow toggle plays the system.
	/// </summary>
	public bool NoParticleSystem;

	public float DelayTimer;

	void Start()
	{
		NoParticleSystem = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if(DelayTimer < 0.1f)
		{
			DelayTimer+= Time.deltaTime;
		}
		else if(DelayTimer > 0.1f)
		{
			DelayTimer = 0.1f;
			ChangeParticleSystem();
	 	}
	} 

	public void ChangeParticleSystem()
	{
		if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Snow)
		{
			SnowEffect();	
		}
		else if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Grass)
		{
			
		}
		else if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Mountain)
		{
			
		}
		else if(FloorGenerator_TORRILIN.curEnv == FloorGenerator_TORRILIN.Environments.Sand)
		{
			
		}
	}

	void SnowEffect()
	{
		if(FloorGenerator_TORRILIN.SnowLevel == 1)
		{
			if(NoParticleSystem)
			{
				SnowSystem_Easy.Play();
				NoParticleSystem = false;
			}
			else if(!NoParticleSystem)
			{
				SnowSystem_Easy.Stop();
				NoParticleSystem = true;
			}
		}
		else if(FloorGenerator_TORRILIN.SnowLevel == 2)
		{
			
		}
		else if(FloorGenerator_TORRILIN.SnowLevel == 3)
		{
			
		}

	}
}
