/*
 * Drives the round countdown bar and its digits in non-battle modes. Start finds the "ScaleCenter"
 * bar and the "TimerText" child, registers for game-state events and seeds the death timer from
 * the round time. The remaining time is stored in ZGameStateManager: each Update reads it,
 * subtracts scaled frame time, rescales the bar and writes the new value back. The events turn
 * counting on and off through m_bShouldUpdate and the component's enabled flag. Only
 * OnStartGameEvent and ResetRound switch counting on.
 */
using UnityEngine;

public class ZTimerBehaviour : MonoBehaviour, ZIGameStateListener
{
	private GameObject m_TimerObj;
	public ZScaleAndFade m_TimeScale;
	public float m_LevelTime = 120.0f;
	private TextMesh m_TimerTextMesh;
	private Transform m_BarMesh;
	private float m_TimeLeft;
	
	private bool m_bShouldUpdate;
	
	private float m_XScaleInit;

	public float m_BarScaleX;
	public float m_BarScaleZ;
	
	private float m_TimeOutDelta;

    private void Start()
    {
		// Scale and color component
		m_TimeScale.enabled = false;
		
		// Disable timer if Battle
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
		{
			// In battle mode the whole timer hierarchy is deactivated and Start returns before
			// registering, so this component gets no game-state events.
			gameObject.SetActiveRecursively(false);
			return;
		}
		
		// This is the full-width bar scale, and Update multiplies it by the fraction of round time
		// left.
		m_XScaleInit = m_BarScaleX;
		
		
		Transform[] cs = GetComponentsInChildren<Transform>();
		foreach( Transform c in cs )
		{
			if( c.name == "ScaleCenter" )
			{
				m_BarMesh = c;
				break;
			}
		}

		TextMesh[] tm = gameObject.GetComponentsInChildren< TextMesh >();
		foreach (TextMesh t in tm)
		{
			// If several TextMesh children have this name, the last one found is used.
			if (t.name == "TimerText")
				m_TimerObj =  t.gameObject;
		}
		
        if (m_TimerObj)
        {
            m_TimerTextMesh = m_TimerObj.GetComponent<TextMesh>();
        }

		ZGameStateManager.m_InstanceRef.Register(this);

		
		// The timer starts full, and the value goes to ZGameStateManager, which Update reads back
		// from.
		m_TimeLeft = ((float)ZGameStateManager.m_InstanceRef.GetRoundTime());
		ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer( m_TimeLeft );
		if (m_TimerTextMesh) m_TimerTextMesh.text = m_TimeLeft.ToString();

		Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
		rs[ 0 ].enabled = true;
		m_BarMesh.transform.localScale = new Vector3( m_BarScaleX, 1.0f, m_BarScaleZ );
		
		m_TimerTextMesh.transform.localPosition = new Vector3( 270f, 0.0f, 0.0f );
		
		// Init bar to be green
		Material m = GetComponentInChildren< MeshRenderer >().material;
		if( m )
			m.SetColor( "_Color", Color.green );
    }

    public void OnStartRoundEvent()
    {
		MeshRenderer[] Mr = GetComponentsInChildren<MeshRenderer>();
		if( Mr != null )
		{
		foreach(MeshRenderer mr in Mr)
		{
			if(mr.name == "TimeBar")
			{
				mr.material.SetColor( "_Color", Color.green );
			}
		}
		}
		
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
		{
			m_bShouldUpdate = false;
			return;
		}
		
		// Handle next rounds
		m_bShouldUpdate = false;
		
		// Shut off ScaleAndFade
		m_TimeScale.enabled = false;
    }
	
	/// <summary>
	/// This turns counting back on for a following round, and unlike OnStartGameEvent it does not
	/// check the game mode.
	/// </summary>
	public void ResetRound()
	{
		enabled = true;
		Debug.Log("Setting Update to true!");
		m_bShouldUpdate = true;
		m_TimeScale.enabled = false;
	}

    public void OnRestartGameEvent()
    {
		// Disable if battle
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
		{
			m_bShouldUpdate = false;
			return;
		}
		
		m_bShouldUpdate = false;
		ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer( (float) ZGameStateManager.m_InstanceRef.GetRoundTime() );
		m_TimeLeft = ((float)ZGameStateManager.m_InstanceRef.GetRoundTime());
		if (m_TimerTextMesh) m_TimerTextMesh.text = Mathf.Ceil(m_TimeLeft).ToString();
		
		// Init bar to be green
		MeshRenderer[] Mr = GetComponentsInChildren<MeshRenderer>();
		if( Mr != null )
		{
		foreach(MeshRenderer mr in Mr)
		{
			if(mr.name == "TimeBar")
			{
				mr.material.SetColor( "_Color", Color.green );
			}
		}
		}
		
		// Shut off ScaleAndFade
		m_TimeScale.enabled = false;
    }

    public void OnStartGameEvent()
    {
		enabled = true;
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
		{
			m_bShouldUpdate = false;
		}
		else
		{
			m_bShouldUpdate = true;
			// Shut off ScaleAndFade
			m_TimeScale.enabled = false;
		}
    }

    public void OnStartScreenEnter()
    {
		m_bShouldUpdate = false;
		
		// Shut off ScaleAndFade
		m_TimeScale.enabled = false;
    }

    /// <summary>
    /// Disabling the component stops Update without clearing m_bShouldUpdate, so setting enabled
    /// again resumes counting.
    /// </summary>
    public void OnRoundEndEvent()
    {
		enabled = false;
		// Shut off ScaleAndFade
		m_TimeScale.enabled = false;
    }

    public void OnGameEndEvent()
    {
		enabled = false;
		// Shut off ScaleAndFade
		m_TimeScale.enabled = false;
    }
    private void Update()
    {
        if (m_bShouldUpdate && m_TimerTextMesh)
        {
			m_TimeLeft = ZGameStateManager.m_InstanceRef.GetTimeRemainingDeathTimer();
            // Example: with 12 s left, a 0.02 s frame and a time scale of 0.5, the time left
            // becomes 11.99.
            m_TimeLeft -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
            Vector3 Scale = m_BarMesh.transform.localScale;
            // The bar width follows the fraction left. For example, 60 s of a 120 s round gives
            // perc 0.5, which is half the initial X scale.
            float perc = ( m_TimeLeft / ( (float)ZGameStateManager.m_InstanceRef.GetRoundTime() ) ); 
            Scale.x = m_XScaleInit * perc;
            m_BarMesh.transform.localScale = Scale;
            
            // Below ten seconds the bar turns red and ScaleAndFade starts. The inner block runs
            // only once, because it checks whether the effect is already on.
            if (m_TimeLeft < 10.0f)
            {
				if(!m_TimeScale.enabled)
				{
					m_TimeScale.enabled = true;
					MeshRenderer[] Mr = GetComponentsInChildren<MeshRenderer>();
					foreach(MeshRenderer mr in Mr)
					{
						if(mr.name == "TimeBar")
						{
							mr.material.SetColor( "_Color", Color.red );
						}
					}
					m_TimeOutDelta = 0.0f;
				}
				
				// Timer Scale and Flash
				m_TimeOutDelta -= ( Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() );
				if(m_TimeOutDelta <= 0.0f)
				{
					m_TimeOutDelta = 1.0f;
					ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint( ZAudioManager.ZSoundEffect.SE_TimeLow, new Vector3( 0.0f, 0.5f, -14.5f ) );
				}
				
				if(m_TimeLeft <= 0.0f)
				{
					// This clamp keeps both the shown and the stored time at zero rather than
					// negative.
					m_TimeLeft = 0.0f;
				}
            }
			else
			{
				// Above ten seconds every frame forces the bar back to green and the effect off,
				// for example after the time has been raised again.
				m_TimeScale.enabled = false;
				MeshRenderer[] Mr = GetComponentsInChildren<MeshRenderer>();
				foreach(MeshRenderer mr in Mr)
				{
					if(mr.name == "TimeBar")
					{
						mr.material.SetColor( "_Color", Color.green );
					}
				}
			}
			
			m_TimerTextMesh.text = Mathf.Floor(m_TimeLeft).ToString();
			
			// The next frame starts from this value, so any other change to the death timer takes
			// effect on the next Update.
			ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer( m_TimeLeft );
			
        }
    }

}
