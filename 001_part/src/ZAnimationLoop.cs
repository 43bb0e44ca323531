/*
 * Keeps a default animation playing at m_AnimationTime speed and restarts it whenever it stops. It
 * subscribes to the manager's m_TimeScaleObjects so that each time-scale change rescales the
 * speed, for example 1.5 × 0.5 = 0.75. It unsubscribes in OnDestroy so the manager stops calling a
 * destroyed component.
 */
using UnityEngine;

public class ZAnimationLoop : MonoBehaviour
{
	public Animation m_Animation;
	public string m_DefaultAnimation;
	
	public float m_AnimationTime;
	
	// Use this for initialization
	void Start()
	{
		m_Animation.Play(m_DefaultAnimation);
		m_Animation[m_DefaultAnimation].speed = m_AnimationTime;
		ZGameStateManager.m_InstanceRef.m_TimeScaleObjects += OnTimeScaleChange;
	}
	
	public void OnTimeScaleChange()
	{
		m_Animation[m_DefaultAnimation].speed = (m_AnimationTime * ZGameStateManager.m_InstanceRef.GetTimeScale());
	}
	
	void Update()
	{
		if (!m_Animation.isPlaying)
		{
			m_Animation.Play(m_DefaultAnimation);
			OnTimeScaleChange();
		}
	}
	
	void OnDestroy()
	{
		ZGameStateManager.m_InstanceRef.m_TimeScaleObjects -= OnTimeScaleChange;
	}
}
