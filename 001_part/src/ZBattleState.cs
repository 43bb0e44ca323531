/*
 * Battle-mode handling for one player: it reacts to pickups, goals, deaths and restarts, and
 * reports stats and sounds through the game-state and audio singletons. Picking up a lady frog
 * raises speed by 1, turns on the child death volume, lowers the music pitch and registers the
 * player as invulnerable. After 10 seconds, OnDeactivateDeathVolume undoes all of this. Reaching a
 * goal adds a 2-second speed burst with particles. OnStart must run before any pickup or
 * deactivation, because those paths use the death volume it finds.
 */
using UnityEngine;

public class ZBattleState : ZGameModeState
{
	public ZBattleState(ZPlayerStateBehaviour state) { m_PlayerState = state; }
	
	GameObject m_SpeedParticles = null;
 	GameObject m_DeathVolume = null;

	public override void OnStart()
	{
		// Takes the first ZPlayerDeathVolume among the player's children and keeps its object for
		// all later toggles.
		m_DeathVolume = m_PlayerState.GetComponentInChildren<ZPlayerDeathVolume>().gameObject;

		ZPlayerDeathVolume deathVol = m_DeathVolume.GetComponent<ZPlayerDeathVolume>();
		if (deathVol){
			deathVol.m_PlayerId = (uint)m_PlayerState.m_PlayerId;
		}
		// Starts with its particles hidden and its collider disabled.
		DeathVolumeVisible(false);
	}
	
	public override void OnRestartGame()
	{
		RemovePowerup();
		OnDeactivateDeathVolume();
		OnDeactivateSpeed();
		// Deregisters unconditionally, unlike OnDeactivateDeathVolume, which does so only while
		// the collider is on.
		ZGameStateManager.m_InstanceRef.DeRegisterInvulnFrog();
	}
	
	public override void OnRestartRound()
	{
		RemovePowerup();
		OnDeactivateDeathVolume();
		OnDeactivateSpeed();
	}
	
	public override void OnDeath()
	{
		RemovePowerup();
		// The integer Random.Range excludes its maximum, so x is a random whole number from -5 to
		// 4. z is -14.5 or -20.5 with even odds, and y is kept.
		m_PlayerState.m_PlayerSpawn.transform.position = new Vector3(
			Random.Range(-5,5), 
			m_PlayerState.m_PlayerSpawn.transform.position.y, 
			Random.Range(0,2) == 0 ? -14.5f : -20.5f);
		OnDeactivateDeathVolume();
		OnDeactivateSpeed();
	}
	
	public override void OnPickup(GameObject gobj)
	{
		if (!gobj)
			return;
		
		// Matches by instance name, so only clones of prefabs with these names count. The fly's
		// powerup type is granted and used immediately, and both a fly and a powerup are counted.
		if (gobj.name == "Fly(Clone)" || gobj.name == "FlyTrigger(Clone)")
		{
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FlyPickup, m_PlayerState.transform.position);
			
			ZPickupTriggerBehaviour fly = gobj.GetComponent<ZPickupTriggerBehaviour>();
			if (fly)
			{
				m_PlayerState.SetPowerup(fly.m_Type);
				m_PlayerState.OnUsePowerup();
			}
			Object.Destroy(gobj);
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.FLIES, 1);
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.POWERUP, 1);
		}
		if (gobj.name == "LadyFrog(Clone)") 
		{
			ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.LADY_FROGS, 1); 	// lady frog saved
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCapture, m_PlayerState.transform.position);
			ZAudioManager.m_InstanceRef.ChangeMusicPitch(.75f);
			
			// This +1 is undone by OnDeactivateDeathVolume only while the collider is enabled, and
			// the next line enables it, so the speed change is reversed exactly once.
			IncreaseSpeed(1.0f);
			DeathVolumeVisible(true);
			ZGameStateManager.m_InstanceRef.RegisterInvulnFrog((uint)m_PlayerState.m_PlayerId);
			
			Object.Destroy(gobj);
			ZLogSpawner.DecrementFlyCount();
			
			ZInputControllerBehaviour icb = m_PlayerState.GetComponent<ZInputControllerBehaviour>();

			// Swaps in the deadly jump sound; OnDeactivateDeathVolume restores the controller's
			// own jump sound.
			icb.SetJumpSE((uint)ZAudioManager.ZSoundEffect.SE_FrogDeadly);			
			
			GameObject burst = (GameObject)GameObject.Instantiate(Resources.Load("Particles/Ladyburst"));
			burst.transform.position = new Vector3(0.0f, 2.0f, -14.5f);

			// Schedules the undo on the player's object 10 seconds after the pickup.
			ZDelayedEvent.CreateDelayedEvent(m_PlayerState.gameObject, OnDeactivateDeathVolume, 10f, true);
		}
	}
	
	public override void OnGoal(GameObject gobj)
	{
		// Respawns the player 1 second after reaching the goal.
		CreateDelayedEvent(m_PlayerState.GoalRespawn, 1f, false);

		OnSpeedPowerup();
	}

	public bool DeathVolumeState()
	{
		return m_DeathVolume.GetComponent<BoxCollider>().enabled;
	}

	public void OnDeactivateDeathVolume()
	{
		ZInputControllerBehaviour icb = m_PlayerState.GetComponent<ZInputControllerBehaviour>();
		// The controller number picks among the consecutive jump sounds; for example, controller 2
		// gives SE_FrogJump + 2 = SE_FrogJump3.
		icb.SetJumpSE((uint)icb.m_PlayerController + (uint)ZAudioManager.ZSoundEffect.SE_FrogJump);

		ZLogSpawner.DecrementLadyFrogCount();
		// The collider's enabled state serves as the active flag. The timer, death and restart
		// paths can all call this, but speed and invulnerability are removed only once.
		if( DeathVolumeState())
		{
			ZGameStateManager.m_InstanceRef.DeRegisterInvulnFrog();
			IncreaseSpeed(-1.0f);
		}
		ZAudioManager.m_InstanceRef.ChangeMusicPitch(1);
		DeathVolumeVisible(false);
	}
	
	public void OnSpeedPowerup()
	{
		// The particles serve as the boost flag: a second goal while boosted does not stack speed,
		// but it still schedules another 2-second deactivation.
		if (!m_SpeedParticles)
		{
			m_SpeedParticles = (GameObject)GameObject.Instantiate(Resources.Load("Particles/SpeedParticles"));
			m_SpeedParticles.transform.parent = m_PlayerState.transform;
			m_SpeedParticles.transform.localPosition = Vector3.zero;
			IncreaseSpeed(1f);
		}
		
		
		CreateDelayedEvent(OnDeactivateSpeed, 2f, true);
	}
	
	public void OnDeactivateSpeed()
	{
		// With no particles present nothing changes, so the death and restart paths can call this
		// when no boost is active.
		if (m_SpeedParticles)
		{
			Object.Destroy(m_SpeedParticles);
			IncreaseSpeed(-1.0f);
		}
	}
	
	private void IncreaseSpeed(float speed)
	{
		ZInputControllerBehaviour icb = m_PlayerState.GetComponent<ZInputControllerBehaviour>();
		icb.IncreaseSpeed(speed);
	}
		
	private void DeathVolumeVisible(bool state)
	{
		//activate all death volume children
		for (int i = 0; i < m_DeathVolume.transform.childCount; i++)
			m_DeathVolume.transform.GetChild(i).gameObject.SetActiveRecursively(true);
		
		//toggle particle visibility
		ParticleRenderer[] particles = m_DeathVolume.GetComponentsInChildren<ParticleRenderer>();
		foreach (ParticleRenderer particle in particles)
		{
			particle.enabled = state;
		}
		BoxCollider deathcollider = m_DeathVolume.GetComponent<BoxCollider>();
		deathcollider.enabled = state;
	}

	private void RemovePowerup()
	{
		// -1 marks that the player holds no powerup.
		m_PlayerState.m_HasPowerup = -1;
		// Runs on every removal, including deaths and both kinds of restart.
		ZLogSpawner.DecrementFlyCount();
		m_PlayerState.DecoCardSpeed(1f);
		m_PlayerState.ParticleRendererVisible("FlyPowerupParticle", false);
	}
}
