/*
 * Frog game-mode rules where the player can carry one lady frog at a time, shown by the ZFrogSteal
 * child. Picking up a fly applies its powerup and counts stats, and reaching the goal scores a
 * flat 500 and clears the carried frog. Restart, round restart, death and goal each reset the rows
 * visited and deactivate the carried-frog particles. OnStart must run before pickups so
 * m_Particles is found; while it is null the capture check below lets every lady frog be taken.
 */
using System;
using UnityEngine;

public class ZGoalCaptureState : ZGameModeState
{
	
	private ZFrogSteal m_Particles;
		
	public ZGoalCaptureState(ZPlayerStateBehaviour state)
	{
		m_PlayerState = state;
	}
	
	public override void OnStart()
	{
		// Parents the particles to the skinned mesh, or to the mesh-swap animation object when
		// there is no skinned mesh, so they move with the visible frog; they start deactivated.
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
	}
	
	public override void OnRestartGame()
	{
		m_PlayerState.ResetRowsVisited();
		ResetLadyFrog();
	}
	
	public override void OnRestartRound()
	{
		m_PlayerState.ResetRowsVisited();
		ResetLadyFrog();
	}
	
	public override void OnDeath()
	{
		m_PlayerState.ResetRowsVisited();
		ResetLadyFrog();
	}
	
	public override void OnPickup(GameObject gobj)
	{
		// Unity names spawned prefab instances with a (Clone) suffix, so only instantiated flies
		// and lady frogs match.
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
			m_PlayerState.ParticleRendererVisible("FlyPowerupParticle", true);
			
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.FLIES, 1);
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.POWERUP, 1);
			
			m_PlayerState.OnSpawnFlyParticle();
		}
		//lady frog
		else if(gobj.name == "LadyFrog(Clone)")
		{
			// A count of 1 means a frog is already carried, so the pickup is refused and the lady
			// frog object stays in the scene.
			if(m_Particles && m_Particles.GetLadyFrogCount() == 1)
			{
				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCantCapture, m_PlayerState.transform.position);
				return;
			}
			else
			{
				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCapture, m_PlayerState.transform.position);
				GameObject.Destroy(gobj);
				ZGameStateManager.m_InstanceRef.RemoveLadyFrog();
				if(m_Particles)
				{
					m_Particles.OnActivate();
				}
			}
		}
	}
	
	public override void OnGoal(GameObject gobj)
	{
		m_PlayerState.ResetRowsVisited();
		ZGameStateManager.m_InstanceRef.AddToScore(500, (uint)m_PlayerState.m_PlayerId);
		ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogHomeReached, m_PlayerState.transform.position);
		
		ResetLadyFrog();
		
		CreateDelayedEvent(new DelayedEvent.PlayerEvent(m_PlayerState.PlayRespawnAnim), 0.1f, true);
	}
	
	private void RemovePowerup()
	{
		m_PlayerState.m_HasPowerup = -1;
		ZLogSpawner.DecrementFlyCount();
		m_PlayerState.DecoCardSpeed(1.0f);
		m_PlayerState.ParticleRendererVisible("FlyPowerupParticle", false);
	}
	
	public void ResetLadyFrog()
	{
		if(m_Particles)
			m_Particles.OnDeactivate();
	}

}
