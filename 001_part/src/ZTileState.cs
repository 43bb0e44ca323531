/*
 * Applies the tile-capture game mode rules for one player as a ZGameModeState, driven by
 * ZPlayerStateBehaviour callbacks. OnStart attaches the player's ZFrogSteal lady-frog effect to
 * the animated body and switches it off. Pickups grant fly power-ups or a carried lady frog, and
 * goals score 500 points and schedule a delayed respawn animation. Death removes the player's
 * tile-unlock component and releases their tiles through ZGameStateManager; both restart events
 * strip the power-up and the carried lady frog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZTileState : ZGameModeState
{
    private ZFrogSteal m_Particles;
    /// <summary>
    /// Receives each tile reported through OnTileCapture, in arrival order.
    /// </summary>
    private Queue<ZCoopTileBehaviour> m_Tiles = new Queue<ZCoopTileBehaviour>(); 

    public ZTileState(ZPlayerStateBehaviour state)
    {
        m_PlayerState = state;
    }

    public override void OnStart()
    {
        m_Particles = m_PlayerState.GetComponentInChildren<ZFrogSteal>();
        if (m_Particles)
        {
            SkinnedMeshRenderer skinMesh = m_PlayerState.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinMesh)
            {
                // Parenting to the skinned mesh makes the effect follow the animated model;
                // without one, it falls back to the ZMeshSwapAnimationBehaviour child.
                m_Particles.transform.parent = skinMesh.transform;
            }
            else
            {
                m_Particles.transform.parent = (m_PlayerState.gameObject.GetComponentInChildren<ZMeshSwapAnimationBehaviour>()).transform;
            }
            // Starts hidden because no lady frog is carried yet.
            m_Particles.OnDeactivate();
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
        ZTileUnlockBehaviour behave = m_PlayerState.gameObject.GetComponent<ZTileUnlockBehaviour>();
        if(behave)
        {
            GameObject.Destroy(behave);
        }

        //Unlock all coin tiles last owned by this player.
        ZGameStateManager.m_InstanceRef.GameUnLockTiles(m_PlayerState.m_PlayerId);

        //Remove lady frog particle.
        ResetLadyFrog();
    }

    public override void OnTileCapture(GameObject gobj)
    {
        ZCoopTileBehaviour tile = gobj.GetComponent<ZCoopTileBehaviour>();
        m_Tiles.Enqueue(tile);
    }

    public override void OnPickup(GameObject gobj)       
    {
        //Pickupable may already be destroyed.
        if (gobj == null)
        {
            return;
        }

        // Unity adds a "(Clone)" suffix to the names of instantiated prefab copies, so only
        // spawned Fly and LadyFrog objects match these checks.
        if(gobj.name == "Fly(Clone)")
        {
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FlyPickup, m_PlayerState.transform.position);
            //Add power up behaviour here.
            ZPickupTriggerBehaviour behaviour = gobj.GetComponent<ZPickupTriggerBehaviour>();
            if (behaviour)
            {
                // The power-up is applied at once rather than stored for later.
                m_PlayerState.SetPowerup(behaviour.m_Type);
                m_PlayerState.OnUsePowerup();
            }
            // Unity defers Destroy to the end of the frame, so the name check below can still read
            // gobj.
            GameObject.Destroy(gobj);
            ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.FLIES, 1);
            ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.DEATHS, 1);
            m_PlayerState.OnSpawnFlyParticle();
        }

        if (gobj.name == "LadyFrog(Clone)")
        {
            //Add frog steal behaviour (toggle the particle emitter.)
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogCapture, m_PlayerState.transform.position);
            // The capture sound plays even when a lady frog is already carried; in that case the
            // pickup stays in the level.
            if (m_Particles && m_Particles.GetLadyFrogCount() > 0)
            {
                return;
            }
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
        ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerState.m_PlayerId, (uint)ZPlayerGameStats.GOALS, 1);
        ZGameStateManager.m_InstanceRef.AddToScore(500, (uint)m_PlayerState.m_PlayerId);
        ResetLadyFrog();

        //Delay the respawn, and play respawn animation.
        CreateDelayedEvent(m_PlayerState.PlayRespawnAnim, 0.1f, true);
        ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogHomeReached, m_PlayerState.transform.position);
    }

    private void RemovePowerup()
    {
        // -1 marks that no power-up is held.
        m_PlayerState.m_HasPowerup = -1;
        ZLogSpawner.DecrementFlyCount();

        //Reset deco card and particle effect.
        m_PlayerState.DecoCardSpeed(1.0f);
        // Restores normal deco card speed and hides the renderer named FlyPowerupParticle.
        m_PlayerState.ParticleRendererVisible("FlyPowerupParticle", false);
    }

    public void ResetLadyFrog()
    {
        if (m_Particles)
        {
            m_Particles.OnDeactivate();
        }
    }
}
