using UnityEngine;

//! \addtogroup BoardSetup
/*! @{ */

[System.Serializable]
//! Data type that gets passed into Unity inspector
public class RoundSettings {
    //! Spacing between models
    public float Spacing;    // spacing between models

    //! Speed to travel models at
    public float Speed;      // speed to travel the train at

    //! Number of models to spawn.
    public int Count;        // number of models to operate

    //! Type of model
    public int ModelIndex;   // which model to have riding this train
    
    //! Type of croc for new boss board.
    public int CrocIndex = -1;
}

//! Set settings for specific board configurations.
/*! \li \b Requirements: \ref RoundSettings
 * \li \b Required \b by: Nothing
 */
public class ZPathSettings : MonoBehaviour {
    //! Array of settings for each round.
    public RoundSettings[] m_PathSettings;
    
    //! Whether otter boss is on this level.
    public bool HasOtter;
}

/*! @} */
