/*
 * Moves an enemy back and forth along its local x axis at 128 units per game-second. It reverses
 * whenever it comes within 64 units of the current waypoint and then targets the next waypoint,
 * wrapping at the end of the list. On each reversal, if a second model is set, it swaps the
 * visible model and shifts every m_VolumeTransform by 85 units in world x to match.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/Patrol")]
public class ZPatrolBehaviour : MonoBehaviour
{
	public Transform[] m_Waypoints;
	public GameObject m_ViewModel;
	public GameObject m_ViewModelB;
	public Transform[] m_VolumeTransform;
	public bool		m_Cycle = true;
	
	private uint m_CurrentViewModel;
	private Transform m_Current;
	private uint m_CurrentIndex;
	private float m_X;
	private float m_Y;
	private float m_Z;
	
	// Use this for initialization
	private void Start()
	{
		m_CurrentViewModel = 0u;
		if (m_ViewModelB)
		{ m_ViewModelB.active = false; }
		
		// Needs at least two waypoint entries. If either is missing, m_Current stays null and
		// Update does nothing.
		if (m_Waypoints.Length > 1 && m_Waypoints[0] && m_Waypoints[1])
		{
			m_Current = m_Waypoints[0];
			m_CurrentIndex = 0u;
		}
		
		m_X = -128.0f;
	}
	
	private void DefaultBehavior()
	{
	}
	
	private void Update()
	{
		if (m_Current)
		{
			float distance = Vector3.Distance(transform.position, m_Current.transform.position);
			if (distance < 64.0f)
			{
				// The direction flips rather than steering toward the waypoint, so waypoints act
				// as turn-around markers.
				m_X = -m_X;
				if (m_ViewModelB && m_CurrentViewModel == 0u)
				{
					m_ViewModel.active = false;
					m_ViewModelB.active = true;
					m_CurrentViewModel = 1u;
					
					for (int i = 0; i < m_VolumeTransform.Length; ++i)
					{
						Vector3 cur = m_VolumeTransform[i].position;
						cur.x += 85.0f;
						m_VolumeTransform[i].position = cur;
					}
				}
				else if (m_CurrentViewModel == 1u)
				{
					m_ViewModel.active = true;
					m_ViewModelB.active = false;
					m_CurrentViewModel = 0u;
					
					for (int i = 0; i < m_VolumeTransform.Length; ++i)
					{
						Vector3 cur = m_VolumeTransform[i].position;
						cur.x -= 85.0f;
						m_VolumeTransform[i].position = cur;
					}
				}
				
				++m_CurrentIndex;
				if (m_CurrentIndex >= m_Waypoints.Length)
				{
					m_CurrentIndex = 0u;
				}
				
				m_Current = m_Waypoints[m_CurrentIndex];
			}
			
			float timeScale = ZGameStateManager.m_InstanceRef.GetTimeScale();
			float timeVal = timeScale * Time.deltaTime;
			// Translate works in local space by default.
			transform.Translate(m_X * timeVal, m_Y * timeVal, m_Z * timeVal);
		}
	}
	
	private void LateUpdate()
	{
		
	}
}
