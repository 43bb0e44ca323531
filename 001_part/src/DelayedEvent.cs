/*
 * Calls m_Method once after a delay and then removes itself. The delay counts seconds when m_Time is
 * set and frames otherwise; seconds run at the game manager's time scale, so a pause holds them,
 * unless a fixed time scale is given (menus that must run while the game is paused pass 1).
 * m_Update, where given, is called each frame while the event waits.
 */
using UnityEngine;

public class DelayedEvent : MonoBehaviour
{
	public delegate void PlayerEvent();

	private PlayerEvent m_Method;
	private PlayerEvent m_Update;
	private float m_Delay;
	private bool m_Time;
	private float m_TimeScale = -1.0f;

	public void Initialize( PlayerEvent method, float frameDelay, bool time )
	{
		m_Method = method;
		m_Delay = frameDelay;
		m_Time = time;
	}

	public void Initialize( PlayerEvent method, PlayerEvent update, float frameDelay, bool time )
	{
		Initialize( method, frameDelay, time );
		m_Update = update;
	}

	public void Initialize( PlayerEvent method, float frameDelay, bool time, float timeScale )
	{
		Initialize( method, frameDelay, time );
		m_TimeScale = timeScale;
	}

	void Update()
	{
		if ( m_Time )
		{
			float timeScale = m_TimeScale < 0.0f ? ZGameStateManager.m_InstanceRef.GetTimeScale() : m_TimeScale;
			m_Delay -= Time.deltaTime * timeScale;
		}
		else
		{
			m_Delay -= 1.0f;
		}

		if ( m_Delay > 0.0f )
		{
			if ( m_Update != null )
			{
				m_Update();
			}
			return;
		}

		Destroy( this );
		m_Method();
	}
}
