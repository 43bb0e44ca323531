/*
 * Moves its object by a set offset over a duration, then removes itself. Set stores a per-second
 * velocity, so (3,0,0) over 0.5 gives (6,0,0). At the end the position snaps to start + offset, so
 * the last partial frame does not leave the object short of or past its target.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Fx/ZTweenBehaviour")]
public class ZTweenBehaviour : MonoBehaviour
{
	public Vector3 m_Delta;
	public float m_Duration;
	
	private Vector3 m_InitialPosition;
	private Vector3 m_TotalDelta;
	
	public void Set(Vector3 delta, float duration)
	{
		m_InitialPosition = base.gameObject.transform.position;
		m_Duration = duration;
		m_Delta = delta * (1.0f / duration);
		m_TotalDelta = delta;
	}
	
	void Update()
	{
		m_Duration -= Time.deltaTime;
		if (0.0f < m_Duration)
		{
			base.gameObject.transform.position += m_Delta * Time.deltaTime;
		}
		
		if (0.0f >= m_Duration)
		{
			base.gameObject.transform.position = m_InitialPosition + m_TotalDelta;
			Destroy(GetComponent<ZTweenBehaviour>());
		}
	}
}
