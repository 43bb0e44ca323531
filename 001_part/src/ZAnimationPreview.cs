/*
 * Plays one named animation at a set speed. Ticking m_Restart in the inspector replays it once and
 * clears the flag.
 */
using UnityEngine;

public class ZAnimationPreview : MonoBehaviour
{
	public Animation m_Animation;
	
	public string m_Anim = string.Empty;
	public float m_AnimSpeed = 1.0f;
	public bool m_Restart = false;
	
	// Use this for initialization
	void Start()
	{
		m_Animation.Play(m_Anim);
		m_Animation[m_Anim].speed = m_AnimSpeed;
	}
	
	void Update()
	{
		if (m_Restart)
		{
			m_Restart = false;
			m_Animation.Play(m_Anim);
			m_Animation[m_Anim].speed = m_AnimSpeed;
		}
	}
}
