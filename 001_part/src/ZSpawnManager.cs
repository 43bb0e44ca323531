using UnityEngine;
using System.Collections.Generic;

//! Loads the objects to spawn and the object spawners from resources.
public class ZSpawnManager {

    //! Kinds of objects that can be spawned.
    public enum SpawnObjects {
        SNAKE = 0,
        LADY_FROG = 1,
        FLY = 2,
        CROC_HEAD = 3,
        POWERUP_FLY = 4
    }

    //! Holder of all spawn locations.
    public GameObject m_SpawnLocations;

    //! All loaded spawners.
    public List<GameObject> m_Spawners = new List<GameObject>();

    //! Objects to spawn, indexed by SpawnObjects.
    public GameObject[] m_SpawnObjects = new GameObject[5];

    //! Loads the spawnable objects for the given art style.
    //! \param[in] artStyle Name of the art style resource.
    public void LoadSpawnObjects( string artStyle ) {
        GameObject spawnObjects = (GameObject) Object.Instantiate( Resources.Load( "Spawners/SpawnObjects/" + artStyle ) );

        for(int a = 0; a < spawnObjects.transform.childCount; a++) {
            Transform child = spawnObjects.transform.GetChild( a );

            if( child.name == "Snake" ) {
                m_SpawnObjects[(uint)SpawnObjects.SNAKE] = child.gameObject;
            }
            else if( child.name == "LadyFrog" ) {
                m_SpawnObjects[(uint)SpawnObjects.LADY_FROG] = child.gameObject;
            }
            else if( child.name == "Fly" ) {
                m_SpawnObjects[(uint)SpawnObjects.FLY] = child.gameObject;
            }
            else if( child.name == "CrocHead" ) {
                m_SpawnObjects[(uint)SpawnObjects.CROC_HEAD] = child.gameObject;
            }
            else if( child.name == "PowerUpFly" ) {
                m_SpawnObjects[(uint)SpawnObjects.POWERUP_FLY] = child.gameObject;
            }
        }
    }

    //! Returns the object to spawn for the given type.
    public GameObject GetSpawnObject( uint spawnObjectType ) {
        return m_SpawnObjects[spawnObjectType];
    }

    //! Finds a spawner by name, or null if none matches.
    public GameObject GetSpawner( string spawnerName ) {
        for(int a = 0; a < m_Spawners.Count; a++) {
            if( m_Spawners[a].name == spawnerName ) {
                return m_Spawners[a];
            }
        }

        return null;
    }

    //! Loads the spawners and spawn locations for the given game mode.
    //! \param[in] gameMode Name of the game mode resource.
    public void LoadObjectSpawners( string gameMode ) {
        GameObject spawners = (GameObject) Object.Instantiate( Resources.Load( "Spawners/" + gameMode ) );

        for(int a = 0; a < spawners.transform.childCount; a++) {
            Transform child = spawners.transform.GetChild( a );

            if( child.name == "_SpawnLocations" ) {
                m_SpawnLocations = child.gameObject;
            }
            else {
                m_Spawners.Add( child.gameObject );
            }
        }
    }

    //! Clears the spawners and destroys the spawn objects and locations.
    public void EmptySpawners() {
        m_Spawners.Clear();

        for(int a = 0; a < m_SpawnObjects.Length; a++) {
            Object.Destroy( m_SpawnObjects[a] );
        }

        Object.Destroy( m_SpawnLocations );
    }
}
