using UnityEngine;

//! \addtogroup LadyFrog
/*! @{ */

//! Spawner for LadyFrog.
/*! \li \b Requirements: ZGameStateManager, \ref ZLadyFrogPickup
 * \li \b Required \b by: Nothing
 */
public class ZSpawnLadyFrog : MonoBehaviour {
	
	//! Time left in seconds until the next spawn.
	private float m_LadyFrogCurrentWait;
	
	//! Array pointer to all possible spawning locations.
	public GameObject[] m_SpawnLocations;
	
	//! What do we spawn ?
	public GameObject m_LadyFrog;
	
	//! Wait in seconds before we spawn again.
	private float m_LadyFrogWait = 10.0f;
	
	void Start () {
	}
	
	//! Spawn each LadyFrog after specific wait time.
	void Update () {
		if( ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.MENU ||
			ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.OPTIONS ) {
			return;
		}
		
		float currentTime = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
		
		m_LadyFrogCurrentWait -= currentTime;
		
		if( m_LadyFrogCurrentWait <= 0.0f && m_LadyFrog && m_SpawnLocations != null && m_SpawnLocations.Length > 0 ) {
			int spawnIndex = Random.Range( 0, m_SpawnLocations.Length );
			Vector3 spawnPos = m_SpawnLocations[spawnIndex].transform.position;
			
			GameObject clone = (GameObject) Object.Instantiate( m_LadyFrog, new Vector3( spawnPos.x, 0, spawnPos.z ), Quaternion.identity );
			ZLadyFrogPickup frogPickup = clone.GetComponent<ZLadyFrogPickup>();
			ZTimeTranslateBehaviour translate = m_SpawnLocations[spawnIndex].GetComponent<ZTimeTranslateBehaviour>();
			
			clone.SetActiveRecursively( true );
			
			if( frogPickup && translate ) {
				frogPickup.enabled = true;
				frogPickup.m_VelocityX = translate.m_X * translate.transform.right.x;
			}
			
			m_LadyFrogCurrentWait = m_LadyFrogWait;
		}
	}
}

/*! @} */
