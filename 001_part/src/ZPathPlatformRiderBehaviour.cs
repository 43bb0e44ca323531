/*
 * Receives platform callbacks for the player. It records whether the player is on a platform,
 * moves m_Trolley by the platform's step and turns m_Rider to the platform's orientation.
 * SetSafeToJump switches the ZInputControllerBehaviour input off or on when one is attached.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Path/PlatformRiderBehaviour")] 
public class ZPathPlatformRiderBehaviour  : MonoBehaviour, ZPathPlatformRider {
	public GameObject m_Trolley;
	public GameObject m_Rider;
	
	private ZInputControllerBehaviour m_Controller;
	
	private bool m_IsOnPlatform;
	
	public bool IsOnPlatform()
	{
		return m_IsOnPlatform;
	}
	
	public void OnPlatformEntry()
	{
		m_IsOnPlatform = true;
	}
	
	public void OnPlatformExit()
	{
		m_IsOnPlatform = false;
	}
	
	public void OnTransformUpdate( Vector3 xyz, Quaternion ornt, float deltaTime )
	{
		m_Trolley.transform.position = xyz;
		// Slerp clamps t to 1, so the rider takes the target rotation at once.
		m_Rider.transform.rotation = Quaternion.Slerp( m_Rider.transform.rotation, ornt, 99999.9f );
	}
	
	public void ResetPlatform()
	{
		m_IsOnPlatform = false;
	}
	
	public void Translate( Vector3 dir, float deltaTime )
	{
		// Being moved by a platform also marks the player as on it, even without a trigger entry.
		m_IsOnPlatform = true;

		Debug.DrawRay( m_Trolley.transform.position, dir*7.50f, Color.yellow );
		m_Trolley.transform.Translate( dir*deltaTime );
	}
	
	public void Orient( Quaternion q, float deltaTime )
	{
		m_Rider.transform.localRotation = Quaternion.Slerp( m_Rider.transform.rotation, q, 99999.9f );
	}
	
	// Use this for initialization
	void Start () 
	{
		m_Controller = gameObject.GetComponent<ZInputControllerBehaviour>();
	}
	
	public void SetSafeToJump( bool jumpingAllowed )
	{
		if( m_Controller )
		{
			if( !jumpingAllowed )
			{
				m_Controller.DisableInput();
			}
			else
			{
				m_Controller.EnableInput();
			}
		}
	
		Debug.Log( "*** FIXME *** Callback for player input allowed not handled. " + Time.time, this );
	
	}
	
	public void SetPlayerInput( Transform t )
	{
		Debug.Log( "*** FIXME *** Callback for player input not handled. " + Time.time, this );
	}
}
