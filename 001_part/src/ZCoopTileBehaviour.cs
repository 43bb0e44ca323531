/*
 * Tracks which player owns a floor tile by its material id and reacts when a player steps on it.
 * Once OnEnableTileMaterialsEvent turns on swapping, a different player claims an unlocked tile,
 * scores it through ZGameStateManager and repaints it through ZTileMaterialSettingsBehaviour; in
 * TILE_RACE the claim also locks the tile's look. Without swapping, PAINT mode either paints the
 * tile or kills the frog, and other modes score the tile once. Each tile registers itself with the
 * game state manager in Start, which can later drive ChangeMaterial, LockTile and UnLockTile.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Trigger/Coop Tile")]
public class ZCoopTileBehaviour : MonoBehaviour {

    public Renderer m_Renderer;
    public uint m_CurrentMaterialId = 0;  //Neutral material by default.
    public ZTileMaterialSettingsBehaviour m_TileMaterialSettings;

    static Color m_EditorColor = new Color(0,0,1,1);
    /// <summary>
    /// Stays false until OnEnableTileMaterialsEvent and picks which branch of OnTriggerEnter runs;
    /// nothing in this class sets it back to false.
    /// </summary>
    bool bCanSwapMaterial = false;
    /// <summary>
    /// Guards LockTile and UnLockTile so each sends at most one request per state change, and
    /// blocks further claims in OnTriggerEnter.
    /// </summary>
    bool bLocked = false;
    ZPaintModeSetup m_Paint;

    void OnDrawGizmos()
    {
        Gizmos.color = m_EditorColor;

        BoxCollider collider = GetComponent<BoxCollider>();
        if (collider)
        {
            Gizmos.DrawWireCube(transform.position + collider.center, collider.size);
        }
    }

    public void OnRestartGameEvent()
    {
        // Id 0 is the neutral material, so a restart leaves the tile unowned and unlocked.
        m_CurrentMaterialId = 0;
        bLocked = false;
        if (m_TileMaterialSettings)
        {
            m_TileMaterialSettings.RequestMaterialChange(m_Renderer, m_CurrentMaterialId);
        }
    }

    public void OnEnableTileMaterialsEvent()
    {
        bCanSwapMaterial = true;
    }

    public void OnStartScreenEnter()
    {
    }
	
    void Start()
    {
        // ZPaintModeSetup is looked up only in these two modes; in any other mode m_Paint stays
        // null.
        if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.PAINT ||
            ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TILE_RACE)
        {
            m_Paint = (ZPaintModeSetup)GameObject.FindObjectOfType(typeof(ZPaintModeSetup));
        }

        ZGameStateManager.m_InstanceRef.RegisterCoopTile(this);        
    }

    public void ChangeMaterial(uint id)
    {
        m_CurrentMaterialId = id;
        if (m_TileMaterialSettings)
        {
            m_TileMaterialSettings.RequestMaterialChange(m_Renderer, m_CurrentMaterialId);
        }
    }

    public uint GetCurrentMaterial()
    {
        return m_CurrentMaterialId;
    }
    public void LockTile()
    {
        // Skipped when already locked, so repeated calls send a single lock request.
        if (!bLocked && m_Renderer && m_TileMaterialSettings)
        {
            m_TileMaterialSettings.RequestMaterialLock(m_Renderer, m_CurrentMaterialId);
            bLocked = true;
        }
    }
    public void UnLockTile()
    {
        if (bLocked && m_Renderer && m_TileMaterialSettings)
        {
            m_TileMaterialSettings.RequestMaterialChange(m_Renderer, m_CurrentMaterialId);
            bLocked = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            ZPlayerStateBehaviour state = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
            if (state)
            {
                // Player ids start at 0 while material ids start at 1; for example, m_PlayerId 2
                // gives material 3.
                uint id = (uint)state.m_PlayerId + 1; //Material Ids start from 1.

                if (bCanSwapMaterial)
                {
                    if (!bLocked && id != m_CurrentMaterialId)
                    {
                        // Scores before overwriting, so the manager receives the new owner and the
                        // previous owner, which is 0 for a neutral tile.
                        ZGameStateManager.m_InstanceRef.ScoreTile(id, m_CurrentMaterialId);
                        m_CurrentMaterialId = id;
                        if (m_TileMaterialSettings)
                        {
                            if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TILE_RACE)
                            {
                                m_TileMaterialSettings.RequestMaterialLock(m_Renderer, m_CurrentMaterialId);
                            }
                            else
                            {
                                m_TileMaterialSettings.RequestMaterialChange(m_Renderer, m_CurrentMaterialId);
                            }
                        }
                    }
                }
                else
                {
                    if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.PAINT)
                    {
                        // A tile still in STATE_NONE acts as a death tile for the frog that lands
                        // on it.
                        if (m_CurrentMaterialId == (uint)ZGameStateManager.FrogState.STATE_NONE)
                        {
                            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogDeath, transform.position);
                            state.OnEnterDeathVolume(gameObject);
                        }
                        else
                            if (m_CurrentMaterialId != (uint)ZGameStateManager.FrogState.STATE_PAINTED)
                                {
                                // Each tile is painted once; the score is then credited with 0 as
                                // the previous owner, and the paint setup's tile count goes up by
                                // one.
                                m_CurrentMaterialId = (uint)ZGameStateManager.FrogState.STATE_PAINTED;
                                m_TileMaterialSettings.RequestMaterialChange(m_Renderer, m_CurrentMaterialId);
                                m_Paint.IncrementTiles();
                                ZGameStateManager.m_InstanceRef.ScoreTile(id, 0);
                                ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_Paint_Tile, transform.position);
                            }
                    }
                    else
                        if (!bLocked)
                        {
                            // With swapping off outside PAINT, the first player on the tile scores
                            // it once; bLocked is set without a lock request, so the tile's look
                            // does not change.
                            ZGameStateManager.m_InstanceRef.ScoreTile(id, m_CurrentMaterialId);
                            bLocked = true;
                        }
                }
            }
        }
    }
}
