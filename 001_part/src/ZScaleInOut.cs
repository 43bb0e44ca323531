/*
 * Grows the local scale by a fixed fraction per game-second until x reaches m_MaxScale. For
 * example, a speed of 1 and a 0.02 s frame multiply the scale by 1.02.
 */
using UnityEngine;

public class ZScaleInOut : MonoBehaviour
{
	public float m_ScaleSpeed = 1.0f;
	
	public float m_MaxScale = 0.1f;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	void Update()
	{
		if (base.transform.localScale.x < m_MaxScale)
		{
			float delta = m_ScaleSpeed * Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
			base.transform.localScale += (base.transform.localScale * delta);
		}
	}
}
