/*
 * Runs the default game-mode rules for one player: it scores each new row, flies and lady frogs
 * carried home. The player behaviour owns the row-visited flags that this state reads and resets.
 * The ZFrogSteal child shows the carried lady frog, and its count decides both captures and goal
 * bonuses. OnStart has to run first, because every lady-frog path checks the particle reference it
 * caches. Death, goals and restarts all clear the rows and drop any carried lady frog.
 */
using UnityEngine;

public class ZDefaultState : ZGameModeState
{
    private ZFrogSteal m_Particles;

    public ZDefaultState(ZPlayerStateBehaviour state)
    {
        m_PlayerState = state;
    }
    
    public override void OnStart()
    {
        m_Particles = m_PlayerState.GetComponentInChildren<ZFrogSteal>();
        if (m_Particles)
        {
            // Graphically link the particle to the skinned mesh renderer of this instance
            SkinnedMeshRenderer renderer = m_PlayerState.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (renderer)
            {
                // Parenting the particle to the skinned mesh's transform makes it follow the
                // animated body rather than the object root.
                m_Particles.transform.parent = renderer.transform;
            }
            else
            {
                // Robot Frog Fallback
                m_Particles.transform.parent = m_PlayerState.gameObject.GetComponentInChildren<ZMeshSwapAnimationBehaviour>().transform;
            }

            // The particle starts hidden, so a player begins without a carried lady frog.
            m_Particles.OnDeactivate();
        }
    }

    public override void OnFinishMove()
    {
        // Each row pays 100 only once until ResetRowsVisited clears the flags, so stepping back
        // and forth over a row adds nothing.
        if (!m_PlayerState.m_RowsVisited[m_PlayerState.m_CurrentRow])
        {
            m_PlayerState.m_RowsVisited[m_PlayerState.m_CurrentRow] = true;
            ZGameStateManager.m_InstanceRef.AddToScore(100, (uint)m_PlayerState.m_PlayerId);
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
        // Dying refills the death timer to the full round time.
        ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer((float)ZGameStateManager.m_InstanceRef.GetRoundTime());
        m_PlayerState.ResetRowsVisited();
        ResetLadyFrog();
    }

    public override void OnPickup(GameObject gobj)
    {
        if (!gobj) return;

        // Instantiate appends "(Clone)" to spawned object names, so only spawned pickups match
        // these name checks.
        if (gobj.name == "Fly(Clone)")
        {
            // Spawn Particle Effect
            GameObject particle = (GameObject)Object.Instantiate(Resources.Load("Particles/FlyBurst"));
            particle.transform.position = m_PlayerState.transform.position;

            ZGameStateManager.m_InstanceRef.AddToScore(500, (uint)m_PlayerState.m_PlayerId);
            ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.FLIES, 1);
            Object.Destroy(gobj);
        }
        else if (gobj.name == "LadyFrog(Clone)")
        {
            // Check how many lady frog we have 
            if (m_Particles && m_Particles.GetLadyFrogCount() == 1)
            {
                // A frog already carrying one lady frog cannot take another, and the pickup stays
                // in the scene.
                ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCantCapture, m_PlayerState.transform.position);
                return;
            }

            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCapture, m_PlayerState.transform.position);
            Object.Destroy(gobj);
            // Capturing removes the lady frog from the level through the game manager and then
            // shows it on this frog through the particles.
            ZGameStateManager.m_InstanceRef.RemoveLadyFrog();

            if (m_Particles)
            {
                m_Particles.OnActivate();
            }
        }
    }

    public override void OnGoal(GameObject gobj)
    {
        // Reset the rows this player has visited
        m_PlayerState.ResetRowsVisited();
        
        // Set this player's lady frog state
        if (m_Particles && m_Particles.GetLadyFrogCount() > 0 && ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.GOAL_CAPTURE)
        {
            // The bonus needs a carried lady frog and a mode other than GOAL_CAPTURE; carrying one
            // adds 1 to LADY_FROGS and 500 points.
            ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.LADY_FROGS, (uint)m_Particles.GetLadyFrogCount());
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogOneHome, m_PlayerState.transform.position);
			// Add score for ladyfrog
			ZGameStateManager.m_InstanceRef.AddToScore(500, (uint)m_PlayerState.m_PlayerId);
			// GameCenter Achievements
			GameCenterBinding.reportAchievement( "Game_Lilly", 100.00f );
        }
        else
        {
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogHomeReached, m_PlayerState.transform.position);
        }

        ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer((float)ZGameStateManager.m_InstanceRef.GetRoundTime());
        ResetLadyFrog();
        // The respawn animation is queued through a DelayedEvent after the lady frog is dropped
        // and the timer refilled.
        CreateDelayedEvent(m_PlayerState.PlayRespawnAnim, 0.1f, true);
    }

    public void ResetLadyFrog()
    {
        if (m_Particles)
        {
            m_Particles.OnDeactivate();
        }
    }
}
