/*
 * Moves this object along a ZPathBehaviour's waypoints. Start reads the bias and speed from the
 * path, and each frame steps toward the current target. Near the target it fetches the next one,
 * and m_GObj turns toward that waypoint's rotation.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/PathAgentBehaviour")] 
public class ZPathAgentBehaviour : MonoBehaviour
{
	public GameObject m_GObj;
	public ZPathBehaviour m_Path;
	public int m_Start = 1;			// index to the waypoint in the list
	
	Transform m_WaypointB;
	private float m_Blend;
	
	private float m_Speed = 2.00f;
	private uint m_CurrentWaypoint = 0;
	private float m_Bias = 0.025f;
	
	Quaternion m_Orientation;
	
	// Use this for initialization
	void Start ()
	{
		// get speed and bias
		m_Path.GetBias( ref m_Bias );
		m_Path.GetSpeed( ref m_Speed );
		
		m_CurrentWaypoint = (uint)m_Start;
		// The index is advanced before its first use, so the first target is the neighbour of
		// m_Start. With m_Start 1 on a forward path, the agent heads for waypoint 2.
		m_Path.GetNextControlPoint2( ref m_CurrentWaypoint, ref m_WaypointB );
		
		if( m_GObj )
		{
			m_Orientation = m_GObj.transform.rotation;
		}
	}
	
	void DefaultBehavior()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		//	UPDATE MOVEMENT
	
		float f = Vector3.Distance( transform.position, m_WaypointB.transform.position );
		
		if( f < m_Bias )
		{
			m_Path.GetNextControlPoint2( ref m_CurrentWaypoint, ref m_WaypointB );
			m_Orientation = m_WaypointB.transform.rotation;
		}
		
		Vector3 v = m_WaypointB.transform.position - transform.position;
		v.Normalize();
		
		// Uses the absolute speed, so a negative path speed still moves toward the target.
		float deltaTime = ZGameStateManager.m_InstanceRef.GetTimeScale()*Time.deltaTime*Mathf.Abs(m_Speed);
		transform.Translate( v*deltaTime );
		
		if( m_GObj )
		{
			m_GObj.transform.rotation = Quaternion.Slerp( m_GObj.transform.rotation, m_Orientation, Time.deltaTime*m_Speed );
		}
	}
}
