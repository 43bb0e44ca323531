using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//! \addtogroup ShooterGallery
/*! @{ */

//! Class for unlocking special tiles.
/*! \li \b Requirements: \ref ZCoopTileBehaviour, \ref ZPlayerStateBehaviour
 * \li \b Required \b by: ZShootingGalleryLevelSetup
 */
public class ZTileUnlockBehaviour : MonoBehaviour {
    //! Queue that holds tiles to unlock.
    public Queue<ZCoopTileBehaviour> m_Tiles;
    
    //! Which player is currently scoring.
    public ZPlayerStateBehaviour m_Player;

    //! Amount of time to wait before unlocking tiles.
    private float m_Wait;

    //! Initial wait time to startup special tiles.
    private float m_InitialDelay = 15;

    //! Normal inbetween wait time.
    private float m_Delay = 0.5f;
    
    //! Initializes variables.
    void Start() {
        m_Wait = m_InitialDelay;
    }

    //! Update function checks if wait time is up and will pop tiles off each update until all special tiles are scored.
    void Update() {
        m_Wait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();

        if( m_Wait <= 0.0f ) {
            if( m_Tiles.Count <= 0 ) {
                Object.Destroy( this );
                return;
            }

            ZCoopTileBehaviour tile = m_Tiles.Dequeue();
            
            // only unlock if player has painted it themselves
            if( tile.m_CurrentMaterialId == m_Player.m_PlayerId + 1 ) {
                tile.UnLockTile();
                m_Wait = m_Delay;
            }
        }
    }
}

/*! @} */
