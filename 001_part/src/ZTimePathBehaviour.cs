/*
 * Sends an object along a direction taken from m_PosB's forward vector, with y and z swapped, y
 * forced to -1 when near 0, and x forced to ±1 when near 0. After normalizing, x is doubled. Each
 * frame, y grows by 5% of its starting value and m_Speed rises by a random 10–19 plus a scaled
 * term.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Motor/TimePath")]
public class ZTimePathBehaviour : MonoBehaviour {
    
	public Transform	m_PosB;
	Vector3			m_Dir = new Vector3();
	public float	m_Speed;
	float normY = 0;
	
	public float m_LocalTimeScale = 1f;
	
	public Vector3 velocity { get; set; }
	
	void Start()
	{
		if(m_PosB)
		{
			m_Dir.x = m_PosB.forward.x;
			m_Dir.y = m_PosB.forward.z;
			m_Dir.z = m_PosB.forward.y;
			
			if(m_Dir.y < 0.01f && m_Dir.y > -0.01f)
			{
				m_Dir.y = -1;
			}
			
			if(m_Dir.x < 0.01f && m_Dir.x > -0.01f)
			{
				// Integer Random.Range excludes its upper bound, so this yields 0 or 1, giving x =
				// 1 or -1.
				m_Dir.x = 1 + Random.Range(0,2) * (-2);
			}
			
			m_Dir.Normalize();
			
			if(velocity.x != 0)
			{
				m_Dir.x = velocity.normalized.x;
			}
		
			normY = m_Dir.y;
			m_Dir.x *= 2f;
		}		
	}
	
   	void LateUpdate () 
   	{
		
   	}
	
	void Update () 
	{ 
		if(m_PosB)
		{
			float timeScale = m_LocalTimeScale * Time.deltaTime;		
			
			m_Dir.y += normY * 0.05f;
			m_Speed += Random.Range(10, 20) + (10f) * timeScale * 5;
			transform.Translate(m_Speed * m_Dir * timeScale);
			
			transform.position += velocity * timeScale;
		}
	}
	
}
