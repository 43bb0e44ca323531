/*
 * Spawns one clone at a time of the inspector-chosen type at a random free location in an array
 * shared with other spawners. Init must run before OnUpdate to fetch the prefab from the spawn
 * manager. While no clone exists, OnUpdate counts down a wait from m_WaitTimes, then hands the
 * last used location back to the array and calls Spawn, which claims a slot by nulling it.
 */
using UnityEngine;

public class ZObjectSpawner : MonoBehaviour {

    public ZSpawnManager.SpawnObjects m_ObjectType;

    private GameObject m_SpawnLocation;
    private GameObject m_Clone;
    private GameObject m_Object;
    
    private float m_CurrentWait;
    public float[] m_WaitTimes;
    int m_WaitIndex;

    private int m_SpawnIndex = -1;
    
    public void Init() {
        m_WaitIndex = -1;
        m_CurrentWait = 0;
        
        m_Object = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawnObject( (uint)m_ObjectType );
        m_SpawnIndex = -1;
    }

    public void OnUpdate( ref GameObject[] spawnLocations ) {
        if( ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.MENU ||
            ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.OPTIONS ) {
            return;
        }
        
        if( !m_Clone ) {
            if( m_CurrentWait <= 0.0f ) {
                if( m_SpawnIndex >= 0 ) {
                    spawnLocations[m_SpawnIndex] = m_SpawnLocation;
                }
                // The wait starts at zero, so the first spawn is immediate; the index stops at the
                // last entry, so the final wait time repeats for every later spawn.
                if( m_WaitIndex < m_WaitTimes.Length - 1 ) {
                    m_WaitIndex++;
                }
                m_CurrentWait = m_WaitTimes[m_WaitIndex];
                Spawn( ref spawnLocations );
            }
            else {
                m_CurrentWait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
            }
        }
    }

    private void Spawn( ref GameObject[] spawnLocations ) {
        if( !m_Object ) {
            return;
        }
        
        // Up to Length random tries, skipping claimed (null) slots and triggered goals; an empty
        // array or no free slot leaves m_SpawnIndex at -1, so nothing is handed back later.
        m_SpawnIndex = Random.Range( 0, spawnLocations.Length );
        int count = 0;
        
        while( count < spawnLocations.Length ) {
            if( spawnLocations[m_SpawnIndex] != null ) {
                ZNeoGoalTriggerBehaviour trigger = spawnLocations[m_SpawnIndex].GetComponent<ZNeoGoalTriggerBehaviour>();
                if( !trigger.GetTriggered() ) {
                    break;
                }
            }
            
            m_SpawnIndex = Random.Range( 0, spawnLocations.Length );
            count++;
        }

        if( count >= spawnLocations.Length ) {
            m_SpawnIndex = -1;
            return;
        }
        
        m_Clone = (GameObject) Object.Instantiate( m_Object ,  spawnLocations[m_SpawnIndex].transform.position, Quaternion.identity );
        m_SpawnLocation = spawnLocations[m_SpawnIndex];
        spawnLocations[m_SpawnIndex] = null;
    }
}
