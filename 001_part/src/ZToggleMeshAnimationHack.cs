/*
 * Fakes animation by enabling one of three mesh renderers at a time. It advances every m_FrameTime
 * of time scaled by the game time scale, and the cycle runs only when all three meshes are
 * assigned. OnDisable hides all three.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Animation/Mesh Swap")]
public class ZToggleMeshAnimationHack : MonoBehaviour
{
	public GameObject m_MeshA;
	public GameObject m_MeshB;
	public GameObject m_MeshC;
	public float m_FrameTime = 0.3f;
	public float m_SeedTime = 0.0f;
	
	private uint m_CurrentMesh = 0;
	private float m_LastTime;
	
	void OnDisable()
	{
		if( m_MeshA && m_MeshA.renderer ) m_MeshA.renderer.enabled = false;
		if( m_MeshB && m_MeshB.renderer ) m_MeshB.renderer.enabled = false;
		if( m_MeshC && m_MeshC.renderer ) m_MeshC.renderer.enabled = false;
	}
	
	void OnEnable()
	{
	}
	
	void Start()
	{
		m_LastTime = m_SeedTime;
		
		if( m_MeshA ) m_MeshA.renderer.enabled = true;
		if( m_MeshB ) m_MeshB.renderer.enabled = false;
		if( m_MeshC ) m_MeshC.renderer.enabled = false;
	}
	
	void Update ()
	{
		// Compares against the current scaled time, not an accumulator. With m_FrameTime 0.3 and
		// m_SeedTime 0, A is re-shown after about 0.3, B after 0.6, C after 0.9 and A after 1.2. A
		// therefore stays up for the first two periods.
		if( Time.time*ZGameStateManager.m_InstanceRef.GetTimeScale() > m_LastTime + m_FrameTime )
		{
			if( m_MeshA && m_MeshB && m_MeshC ) 
			{
				switch( m_CurrentMesh ) 
				{
					case 0: 
					{
						m_MeshA.renderer.enabled = true;
						m_MeshB.renderer.enabled = false;
						m_MeshC.renderer.enabled = false;
						m_CurrentMesh++;
					}
					break;
	
					case 1: 
					{
						m_MeshA.renderer.enabled = false;
						m_MeshB.renderer.enabled = true;
						m_MeshC.renderer.enabled = false;
						m_CurrentMesh++;
					}
					break;
	
					case 2: 
					{
						m_MeshA.renderer.enabled = false;
						m_MeshB.renderer.enabled = false;
						m_MeshC.renderer.enabled = true;
						m_CurrentMesh = 0;
					}
					break;
					
					default:
					{
						if( Debug.isDebugBuild )
						{
							Debug.Log( "ERROR Invalid mesh swap state." );
						}
					}
					break;
				}
			}

			m_LastTime = Time.time*ZGameStateManager.m_InstanceRef.GetTimeScale();
		}
	}
}
