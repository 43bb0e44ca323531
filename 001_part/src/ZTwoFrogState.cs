/*
 * Applies the two-frog game mode rules for one player. Lives and the kill call are keyed by
 * m_TwoFrogId rather than m_PlayerId. The spawn point is rebuilt from a cached initial position on
 * start and on each restart, so odd ids sit further along x as rounds advance. A row earns 100
 * points the first time it is reached, a fly earns 500, and bringing a lady frog home earns 500
 * plus awards. Both death and reaching the goal refill the death timer from the round time.
 */
using UnityEngine;

public class ZTwoFrogState : ZGameModeState
{
    private ZFrogSteal m_Particles;
    /// <summary>
    /// Captured once in the constructor; because Vector3 is a struct, later edits to m_PlayerSpawn
    /// leave it unchanged, which keeps spawn offsets from piling up.
    /// </summary>
    private Vector3 m_InitialSpawn;

    public ZTwoFrogState(ZPlayerStateBehaviour state)
    {
        m_PlayerState = state;
        m_InitialSpawn = state.m_PlayerSpawn.position;
    }

    public override void OnFinishMove()
    {
        // m_RowsVisited is cleared by ResetRowsVisited on death, goal and restarts, so each row
        // pays out once per run.
        if (!m_PlayerState.m_RowsVisited[m_PlayerState.m_CurrentRow])
        {
            ZGameStateManager.m_InstanceRef.AddToScore(100, (uint)m_PlayerState.m_PlayerId);
            m_PlayerState.m_RowsVisited[m_PlayerState.m_CurrentRow] = true;
        }
    }

    public override void OnStart()
    {
        // The player id comes from the input controller slot, so score and stats follow that slot.
        m_PlayerState.m_PlayerId = m_PlayerState.GetComponent<ZInputControllerBehaviour>().m_PlayerController;
        m_Particles = m_PlayerState.GetComponentInChildren<ZFrogSteal>();
        if (m_Particles)
        {
            SkinnedMeshRenderer skinMesh = m_PlayerState.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinMesh)
            {
                m_Particles.transform.parent = skinMesh.transform;
            }
            else
            {
                m_Particles.transform.parent = (m_PlayerState.gameObject.GetComponentInChildren<ZMeshSwapAnimationBehaviour>()).transform;
            }
            m_Particles.OnDeactivate();
        }

        m_PlayerState.m_PlayerSpawn.position = m_InitialSpawn;
        // Even m_TwoFrogId keeps the initial spawn, while odd ids shift by 3 units per round
        // number; for example, round 2 gives +6 on x.
        m_PlayerState.m_PlayerSpawn.position += (m_PlayerState.m_TwoFrogId % 2 == 0) ? new Vector3(0, 0, 0) : new Vector3(3 * ZGameStateManager.m_InstanceRef.GetRoundNumber(), 0, 0);// //Every 2 spawns should be at the same spawn position. 

        // Runs after the spawn point moves, so the respawn uses the new position.
        m_PlayerState.OnRespawn();
    }

    public override void OnRestartGame()
    {
        m_PlayerState.ResetRowsVisited();
        ResetLadyFrog();

        m_PlayerState.m_PlayerSpawn.position = m_InitialSpawn;
        m_PlayerState.m_PlayerSpawn.position += (m_PlayerState.m_TwoFrogId % 2 == 0) ? new Vector3(0, 0, 0) : new Vector3(3 * ZGameStateManager.m_InstanceRef.GetRoundNumber(), 0, 0);
    }

    public override void OnRestartRound()
    {
        m_PlayerState.ResetRowsVisited();
        ResetLadyFrog();

        m_PlayerState.m_PlayerSpawn.position = m_InitialSpawn;
        m_PlayerState.m_PlayerSpawn.position += (m_PlayerState.m_TwoFrogId % 2 == 0) ? new Vector3(0, 0, 0) : new Vector3(3 * ZGameStateManager.m_InstanceRef.GetRoundNumber(), 0, 0);
    }

    public override void OnDeath()
    {
        // A life count of 0 for this frog's id ends play for it with a final death.
        if (ZGameStateManager.m_InstanceRef.GetLifeCount(m_PlayerState.m_TwoFrogId) == 0)
        {
            m_PlayerState.m_DireFrog = true;
            m_PlayerState.OnFinalDeath();
        }

        ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer((float)ZGameStateManager.m_InstanceRef.GetRoundTime());
        ResetLadyFrog();
        m_PlayerState.ResetRowsVisited();
        // Called with m_TwoFrogId, not m_PlayerId.
        ZGameStateManager.m_InstanceRef.KillPlayers((uint)m_PlayerState.m_TwoFrogId);
    }

    public override void OnPickup(GameObject gobj)
    {
        //Pickupable may already be destroyed.
        if (gobj == null)
        {
            return;
        }

        if (gobj.name == "Fly(Clone)")
        {
            ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.FLIES, 1);
            ZGameStateManager.m_InstanceRef.AddToScore(500, (uint)m_PlayerState.m_PlayerId);
            GameObject.Destroy(gobj);
        }
        else
            if (gobj.name == "LadyFrog(Clone)")
            {
                //Add frog steal behaviour.
                if (m_Particles && m_Particles.GetLadyFrogCount() == 1) 
                {
					ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCantCapture, m_PlayerState.transform.position);
                    return;
                }

				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCapture, m_PlayerState.transform.position);
                GameObject.Destroy(gobj);
                ZGameStateManager.m_InstanceRef.RemoveLadyFrog();
                if(m_Particles)
                {
                    m_Particles.OnActivate();
                }
            }
    }

    public override void OnGoal(GameObject gobj)
    {
        //Reset the visited rows.
        m_PlayerState.ResetRowsVisited();

        //Need to check if a Lady Frog is carried!
        if (m_Particles && m_Particles.GetLadyFrogCount() > 0)
        {
            // Reports the achievement as 100 percent complete through GameCenterBinding.
            GameCenterBinding.reportAchievement("Game_Lilly", 100.0f);
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogOneHome, m_PlayerState.transform.position);
            ZGameStateManager.m_InstanceRef.AddToScore(500, (uint)m_PlayerState.m_PlayerId);

            //DLC Flyer Award. Only eligible if playing at least a 2 player game, and playing against another human player.
            if (ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.MULTIPLAYER))
            {
                // Requires exactly one human player, counted as total players minus AI players.
                if ((ZGameStateManager.m_InstanceRef.GetNumPlayers() - ZGameStateManager.m_InstanceRef.GetNumAi()) == 1)
                {
                    ZAwardManager.UnlockAward((uint)ZAwardManager.AwardEnums.AWARD_DLC_FLYER);
                }
            }
        }
        else
        {
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogHomeReached, m_PlayerState.transform.position);
        }
        
        // Granted on every goal, with or without a lady frog.
        ZAwardManager.UnlockAward((uint)ZAwardManager.AwardEnums.AWARD_HOPPY_GO_LUCKY); //Award: Hoppy Go Lucky for reaching goal
        ResetLadyFrog();

        //Delay the respawn, and play respawn animation.
        CreateDelayedEvent(m_PlayerState.PlayRespawnAnim, 0.1f, true);
        // Refilled after a goal, so the next run starts with the full round time.
        ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer((float)ZGameStateManager.m_InstanceRef.GetRoundTime());
    }

    public void ResetLadyFrog()
    {
        if (m_Particles)
        {
            m_Particles.OnDeactivate();
        }
    }
} 
