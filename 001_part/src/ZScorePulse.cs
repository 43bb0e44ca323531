/*
 * Pulses the local scale linearly between m_ScaleMin and m_ScaleMax, adding 2 × (max - min) per
 * game-second in the current direction, so with 1 and 2 one sweep takes about half a second. The
 * direction flips only after x leaves the range.
 */
using UnityEngine;

public class ZScorePulse : MonoBehaviour
{
	public float m_ScaleMax = 2.0f;
	public float m_ScaleMin = 1.0f;
	
	private float m_ScaleDirection = 1.0f;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	void Update()
	{
		float factor = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * (m_ScaleMax - m_ScaleMin) * 2.0f;
		
		if (base.transform.localScale.x < m_ScaleMin)
		{
			m_ScaleDirection = 1.0f;
		}
		else if (base.transform.localScale.x > m_ScaleMax)
		{
			m_ScaleDirection = -1.0f;
		}
		
		Vector3 offset = new Vector3(factor, factor, factor) * m_ScaleDirection;
		base.transform.localScale += offset;
	}
}
