/*
 * Traces against the level's colliders: water sits on the Water layer and the volumes a frog may
 * not hop into on the BlockingVolume layer.
 */
using UnityEngine;

public class ZTraceWorld
{
	public const int WATER_LAYER = 4;
	public const int BLOCKING_VOLUME_LAYER = 8;

	public static bool TraceWater( Vector3 position, Vector3 direction, float distance )
	{
		RaycastHit hit;
		return Physics.Raycast( position, direction, out hit, distance, 1 << WATER_LAYER );
	}

	public static bool TraceBlockingVolume( ref Vector3 start, ref Vector3 dir, float distance )
	{
		RaycastHit hit;
		return Physics.Raycast( start, dir, out hit, distance, 1 << BLOCKING_VOLUME_LAYER );
	}
}
