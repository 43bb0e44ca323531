/*
 * While test is true, switches rendering between m_MeshA and m_MeshB every m_FrameTime seconds,
 * beginning after m_SeedTime. For example, with a seed of 0 and a frame time of 0.3, A shows after
 * 0.3 s and B after 0.6 s.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Animation/Frogger Mesh Swap Etc")]
public class ZFroggerAnimationHackBehaviour : MonoBehaviour {
    
	public GameObject m_MeshA;
	public GameObject m_MeshB;
	public GameObject m_DeathMesh;
	public float	m_SeedTime;
	public bool		test;
	uint			m_CurrentMesh;
	float			m_LastTime;
	
	public float	m_FrameTime = 0.3f;
	
	void Start () 
	{
		m_LastTime = m_SeedTime;
	}
	
	void Update () {
		
		if(test)
		{
		    //Cheap, Cheerful and will be upsetting lots of people
		    if(Time.time > m_LastTime + m_FrameTime)
		    {    
				if(m_MeshA && m_MeshB)
    			    switch(m_CurrentMesh)
		    	    {
						case 0:
							m_MeshA.renderer.enabled = true;
							m_MeshB.renderer.enabled = false;
					    	m_CurrentMesh ++;
							break;
						case 1:
							m_MeshA.renderer.enabled = false;
							m_MeshB.renderer.enabled = true;
							m_CurrentMesh = 0;
							break;
						default:
							break;
	    	    }
            	// Reset even when either mesh is missing, so the timer keeps running without any
            	// visible change.
            	m_LastTime = Time.time;
		    }
		}
	}
}
