/*
 * Carries riders on a moving path platform. The trigger adds or removes objects tagged Player that
 * have a ZPathPlatformRiderBehaviour. Each OnPathAgentTick call passes the step direction and time
 * to every listed rider. A non-player object with a ZOtterBehaviour that enters the trigger gets
 * OnCollide.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Zombie/Path/PlatformBehaviour")]
public class ZPathPlatformBehaviour : MonoBehaviour, ZSyncPathAgentTickCallback
{
	private static Color m_EditorColor = new Color( 1.0f, 0.5f, 0.0f, 1.0f );
	
	private bool m_PinRiders = false;
	
	/// <summary>
	/// A List allows duplicates, so a rider added by both Register and OnTriggerEnter appears
	/// twice, and Remove on exit drops only one entry.
	/// </summary>
	private List<ZPathPlatformRider> m_Riders = new List<ZPathPlatformRider>();
	
	void OnDrawGizmos()
	{
		Gizmos.color = m_EditorColor;
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		
		if( boxCollider )
		{
			Gizmos.DrawWireCube( transform.position + boxCollider.center, boxCollider.size );
		}
	}
	
	public void Register( ZPathPlatformRider rider )
	{
		m_Riders.Add( rider );
	}
	
	public void OnPathAgentTick( Vector3 dir, float deltaTime )
	{
		// Riders are given the local rotation of this platform's parent.
		Quaternion ornt = transform.parent.transform.localRotation;
		
		foreach (ZPathPlatformRider rider in m_Riders) 
		{
			if( !m_PinRiders )
			{
				rider.Translate( dir, deltaTime );
				rider.Orient( ornt, deltaTime );
			}
			else
			{
				rider.OnTransformUpdate( transform.position, ornt, deltaTime );
			}
		}
	}
	
	void OnTriggerExit( Collider other )
	{
		if( other.gameObject.tag == "Player" )			// riders platform collision....
		{
			ZPathPlatformRiderBehaviour rider = other.gameObject.GetComponent<ZPathPlatformRiderBehaviour>();
			
			if( rider )
			{
				rider.OnPlatformExit();
				m_Riders.Remove( rider );
				
				Vector3 vPos = rider.transform.position;
				
				// A rider that leaves with z between -15 and -14 has its x floored to a whole
				// unit, so 3.7 becomes 3.
				if( vPos.z < -14 && vPos.z > -15 )
				{
					rider.transform.position = new Vector3( Mathf.FloorToInt(vPos.x), vPos.y, vPos.z );
				}
			}
		}
	}
	
	void OnTriggerEnter( Collider other )
	{
		if( other.gameObject.tag == "Player" )
		{
			ZPathPlatformRiderBehaviour rider = other.gameObject.GetComponent<ZPathPlatformRiderBehaviour>();
			
			if( rider )
			{
				rider.OnPlatformEntry();
				m_Riders.Add( rider );
			}
		}
		else
		{
			ZOtterBehaviour otter = other.GetComponent<ZOtterBehaviour>();
			if( otter )
			{
				otter.OnCollide();
			}
		}
	}
}
