/*
 * Ten seconds after the level loads, tries every frame to spawn m_Object at a random entry of
 * m_SpawnLocations until m_Limit copies exist.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Spawn Object")]
public class ZSpawnObject : MonoBehaviour
{
	public GameObject[] m_SpawnLocations;
	public uint m_Limit = 1;
	public GameObject m_Object;
	
	uint m_Count = 0;
	
	// Update is called once per frame
	void Update ()
	{
		if( Time.timeSinceLevelLoad > 10.0f )
		{
			Spawn();
		}
	}
	
	private void Spawn()
	{
		if( !m_Object || m_Count >= m_Limit ) return;
		
		GameObject go = null;
		int index = Random.Range( 0, m_SpawnLocations.Length );
		
		// An empty slot spawns nothing and is not counted; the next frame draws again.
		if( m_SpawnLocations[index] )
		{
			go = m_SpawnLocations[index];
		}
		
		if( go )
		{
			Instantiate( m_Object, go.transform.position, go.transform.rotation );
			m_Count++;
		}
	}
}
