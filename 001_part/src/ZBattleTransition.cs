/*
 * Shows round transition text as a game-state listener: a round end names the eliminated player
 * and starts a 3-2-1 countdown two seconds later, and a game end shows Game Over for a second. The
 * component stays disabled except during the countdown, so Update only ticks then. At zero it
 * shows Go, asks for the next round and a fade, plays the start sound, and 1.5 seconds later sets
 * the GAME state and hides the text.
 */
using UnityEngine;

public class ZBattleTransition : MonoBehaviour, ZIGameStateListener
{
	public TextMesh m_MessageText;
	float m_TimeDelta = 0.0f;
	int m_Countdown = 3;
	string m_GameEnd = "Game Over";
	
	// Use this for initialization
	void Start () 
	{
		if (!m_MessageText)
		{
			m_MessageText = GetComponent<TextMesh>();
		}
		m_MessageText.renderer.enabled = false;
		ZGameStateManager.m_InstanceRef.Register(this);
		this.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The count drops once per second: starting from the 3 set by CountdownStart, the text
		// reads 2 after one second and 1 after two. After three seconds the count reaches 0 and
		// the Go branch runs, returning before the text below can overwrite Go.
		m_TimeDelta -= Time.deltaTime;
		if (m_TimeDelta <= 0.0f)
		{
			m_Countdown--;
			if (m_Countdown < 1)
			{
				m_MessageText.text = "Go";
				ZGameStateManager.m_InstanceRef.DelayedNextRound();
				ZGameStateManager.m_InstanceRef.Fade(2.5f, 1.0f, 1.0f, 1.0f);
				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_Game_Start, transform.position);
				ZDelayedEvent.CreateDelayedEvent(gameObject, NextRound, 1.5f, true, 1.0f);
				this.enabled = false;
				return;
			}
			m_MessageText.text = m_Countdown.ToString();
			m_TimeDelta = 1.0f;
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_TimeLow, new Vector3(0,0.5f,-14.5f));
		}
		m_MessageText.text = m_Countdown.ToString();
	}

	//ZIGameStateListener functions
	public void OnRestartGameEvent() 
	{ 
	} 

	public void OnStartGameEvent() {} 
	public void OnStartScreenEnter() {}

	public void OnRoundEndEvent() 
	{
		GameCenterBinding.reportAchievement("Game_RumbleRound", 100.0f);
		// One is added to the index, so an index of 0 is shown as Player 1.
		m_MessageText.text = "Player " + (ZGameStateManager.m_InstanceRef.m_LastEliminated + 1) + " Eliminated";
		m_MessageText.renderer.enabled = true;
		ZDelayedEvent.CreateDelayedEvent(gameObject, CountdownStart, 2.0f, true, 1.0f);
	} 

	public void OnGameEndEvent()
	{
		m_MessageText.text = m_GameEnd;

		m_MessageText.renderer.enabled = true;
		ZDelayedEvent.CreateDelayedEvent(gameObject, HideMessage, 1.0f, true, 1.0f);
	} 

	public void OnStartRoundEvent() {}

	private void CountdownStart()
	{
		m_Countdown = 3;
		m_TimeDelta = 1.0f;
		ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_TimeLow, new Vector3(0,0.5f,-14.5f));
		m_MessageText.text = m_Countdown.ToString();
		this.enabled = true;
	}

	private void NextRound()
	{
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.GAME);
		HideMessage();
	}

	public void HideMessage()
	{
		m_MessageText.renderer.enabled = false;
		this.enabled = false;
	}

}
