/*
 * The lady frog spawner's hand-back: when a frog carrying lady frogs dies, ZLadyFrogState puts each
 * one back into the level, on a log when the frog died in the river and beside this spawner on the
 * road otherwise, through ZLogSpawner's world frog count.
 */
using UnityEngine;

public class ZLadyFrogCapSpawner : MonoBehaviour
{
	public void SpawnRiver()
	{
		ZLogSpawner.SpawnLadyFrogWater( 1, transform.position );
	}

	public void SpawnRoad()
	{
		ZLogSpawner.SpawnLadyFrog( 1, transform.position );
	}
}
