/*
 * Frog game-mode rules where the player collects up to three lady frogs and banks them at the goal
 * for a bonus. The ZFrogSteal child tracks and shows the carried frogs. The lady-frog spawner,
 * looked up in OnStart, returns them to the level when the player dies. Restart, round restart and
 * death each strip the fly powerup and deactivate the carried-frog particles. A goal reached with
 * frogs adds stats, a count-based sound, a tinted score effect and the bonus before clearing them.
 */
using System;
using UnityEngine;

public class ZLadyFrogState : ZGameModeState
{
	
	private ZFrogSteal m_Particles;
	
	private ZLadyFrogCapSpawner m_LadyFrogSpawner;
	
	//bonus points for # of lady frogs
	private uint[] m_LadyFrogScores = {
		1000,
		3000,
		10000,
	};
	
	public ZLadyFrogState(ZPlayerStateBehaviour state)
	{
		m_PlayerState = state;
	}
	
	public override void OnStart()
	{
		m_Particles = m_PlayerState.GetComponentInChildren<ZFrogSteal>();
		
		if(m_Particles)
		{
			SkinnedMeshRenderer child = m_PlayerState.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
			
			if(child)
				m_Particles.transform.parent = child.transform;
			else
				m_Particles.transform.parent = m_PlayerState.gameObject.GetComponentInChildren<ZMeshSwapAnimationBehaviour>().transform;
			m_Particles.OnDeactivate();
		}
		
		// If no spawner with this name exists, m_LadyFrogSpawner stays null and frogs are not
		// returned on death.
		GameObject spawner = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawner("LadyFrogSpawner");
		
		if(spawner)
		{
			m_LadyFrogSpawner = spawner.GetComponent<ZLadyFrogCapSpawner>();
		}
	}
	
	public override void OnRestartGame()
	{
		RemovePowerup();
		ResetLadyFrog();
	}
	
	public override void OnRestartRound()
	{
		RemovePowerup();
		ResetLadyFrog();
	}
	
	public override void OnDeath()
	{
		// Runs before ResetLadyFrog so the spawn loop reads the carried count before the particles
		// are deactivated.
		SpawnLadyFrogOnDeath();
		RemovePowerup();
		ResetLadyFrog();
	}
	
	public override void OnPickup(GameObject gobj)
	{
		if(!gobj)
			return;
		
		
		if(gobj.name == "Fly(Clone)")
		{
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FlyPickup, m_PlayerState.transform.position);
			
			ZPickupTriggerBehaviour pickupItem = gobj.GetComponent<ZPickupTriggerBehaviour>();
					
			if(pickupItem)
			{
				m_PlayerState.SetPowerup(pickupItem.m_Type);		
				m_PlayerState.OnUsePowerup();
			}
			
			GameObject.Destroy(gobj);
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.FLIES, 1);
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.POWERUP, 1);
			m_PlayerState.OnSpawnFlyParticle();
		}		
		
		//lady frog
		if(gobj.name == "LadyFrog(Clone)")
		{
			// Three carried frogs is the cap, so a further lady frog is refused and left in place.
			if(m_Particles && m_Particles.GetLadyFrogCount() >= 3)
			{
				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCantCapture, m_PlayerState.transform.position);
				return;
			}
			else
			{
				GameObject.Destroy(gobj);
				ZGameStateManager.m_InstanceRef.RemoveLadyFrog();
				if(m_Particles)
				{
					m_Particles.OnActivate();
					
					// The count is read after OnActivate, so taking the third frog plays the max
					// sound and the first two play the normal capture sound.
					if(m_Particles.GetLadyFrogCount() == 3){
						ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrog_Max, m_PlayerState.transform.position);
					}
					else{
						ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCapture, m_PlayerState.transform.position);
					}
				}
			}
		}
	}
	
	public override void OnGoal(GameObject gobj)
	{
		if(m_Particles && m_Particles.GetLadyFrogCount() > 0)
		{
			GameCenterBinding.reportAchievement("Game_Lilly", 100);
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.LADY_FROGS, (uint)m_Particles.GetLadyFrogCount());
			
			// Picks a sound by offset from SE_LadyFrogOneHome: with 2 frogs the offset is 1, the
			// enum member right after it.
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint((ZAudioManager.ZSoundEffect)((int)ZAudioManager.ZSoundEffect.SE_LadyFrogOneHome + m_Particles.GetLadyFrogCount()-1), m_PlayerState.transform.position);

			GameObject effect = null;
			int ladyFrogCount = m_PlayerState.GetLadyFrogCount();
			switch (ladyFrogCount)
			{
				case 1:
					effect = GameObject.Instantiate(Resources.Load("Particles/Score_LF_1000_Particle")) as GameObject;
					break;
				
				case 2:
					effect = GameObject.Instantiate(Resources.Load("Particles/Score_LF_3000_Particle")) as GameObject;
					break;

				case 3:
					effect = GameObject.Instantiate(Resources.Load("Particles/Score_LF_10000_Particle")) as GameObject;
					break;

				default:
					break;	
			}
			
			if(effect)
			{
				effect.transform.position = m_PlayerState.transform.position;
				ZDespawn despawn = effect.AddComponent<ZDespawn>();
				despawn.m_Despawn = 2.0f;
			
				for(int i = 0; i < effect.transform.childCount; i++)
				{
					Transform child = effect.transform.GetChild(i);
					if (child.name == "SquareFrameParticle")
					{
						ParticleAnimator pa = child.gameObject.GetComponent<ParticleAnimator>();
						Color[] skinColors = new Color[pa.colorAnimation.Length];
					
						for (int n = 0; n < pa.colorAnimation.Length; n++)
						{
							// Tints each color key by the player's color component-wise; a white
							// key times red (1,0,0,1) gives (1,0,0,1).
							skinColors[n] = pa.colorAnimation[n]  * ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)m_PlayerState.m_PlayerId);
						}
						
						pa.colorAnimation = skinColors;
					}
		
				}
			}
			
			ZGameStateManager.m_InstanceRef.AddToScore(m_LadyFrogScores[ladyFrogCount-1], (uint)m_PlayerState.m_PlayerId);
			ResetLadyFrog();
			
			// The award unlocks only with the multiplayer option and exactly one human player, for
			// example 4 players with 3 AI.
			if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.MULTIPLAYER) && 
			ZGameStateManager.m_InstanceRef.GetNumPlayers() - ZGameStateManager.m_InstanceRef.GetNumAi() == 1)
			{	
				ZAwardManager.UnlockAward(8);
			}
			
		}
		else
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogHomeReached, m_PlayerState.transform.position);
		
		CreateDelayedEvent(new DelayedEvent.PlayerEvent(m_PlayerState.PlayRespawnAnim), 0.1f, true);
	}
	
	private void RemovePowerup()
	{
		// Clears the fly powerup: -1 in m_HasPowerup, one fewer counted fly, speed factor back to
		// 1 and the powerup particle hidden.
		m_PlayerState.m_HasPowerup = -1;
		ZLogSpawner.DecrementFlyCount();
		m_PlayerState.DecoCardSpeed(1.0f);
		m_PlayerState.ParticleRendererVisible("FlyPowerupParticle", false);
	}
	
	public void ResetLadyFrog()
	{
		m_Particles.OnDeactivate();
	}
	
	public void SpawnLadyFrogOnDeath()
	{
		if(m_Particles.GetLadyFrogCount() > 0 && m_LadyFrogSpawner)
		{
			// A downward trace of 0.75 units from the player decides water or land, and one frog
			// is spawned in the river or on the road for each carried frog.
			if(ZTraceWorld.TraceWater(m_PlayerState.transform.position, new Vector3(0, -1, 0), 0.75f))
			{
				for(int i=0; i<m_Particles.GetLadyFrogCount(); i++)
				{
					m_LadyFrogSpawner.SpawnRiver();
				}								
			}
			else
			{
				for(int i=0; i<m_Particles.GetLadyFrogCount(); i++)
				{
					m_LadyFrogSpawner.SpawnRoad();
				}
			}
		}
	}

}
