using UnityEngine;
using System.Collections.Generic;

//! \addtogroup ChooChoo
/*! @{ */

//! Container for trolleys in ZTrolleySettings.
public class ZTrolleyCluster : MonoBehaviour {
	//! Container for models per trolley.
	public List<GameObject> m_Models = new List<GameObject>();
}

//! Container for trolleys. Instantiated through Unity.
/*! \li \b Requirements: \ref ZTrolleyCluster
 * \li \b Required \b by: ZTrolleySpawner
 */
public class ZTrolleySettings : MonoBehaviour {
	//! Array of trolleys.
	public ZTrolleyCluster[] m_Trolleys = new ZTrolleyCluster[11];
    
    void Start() {
        for(int i = 0; i < m_Trolleys.Length; ++i) {
            foreach(GameObject model in m_Trolleys[i].m_Models) {
                model.SetActiveRecursively( false );
            }
        }
    }
}

/*! @} */
