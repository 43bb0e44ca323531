/*
 * Shows a short banner at the end of a round or game. Start hides the text and registers for
 * game-state events. OnRoundEndEvent and OnGameEndEvent pick a message, show it and schedule
 * HideMessage through ZDelayedEvent, and the other events do nothing.
 */
using UnityEngine;

public class ZTransitionMessage : MonoBehaviour, ZIGameStateListener
{
    public TextMesh m_MessageText;
    readonly string m_RoundEnd = "Round Over";
    readonly string m_GameEnd = "Game Over";
    readonly string m_Success = "Success";
    readonly string m_Failure = "Failure";

    private void Start()
    {
        if (!m_MessageText)
        {
            m_MessageText = GetComponent<TextMesh>();
        }
        m_MessageText.renderer.enabled = false;
        ZGameStateManager.m_InstanceRef.Register(this);
    }

    public void OnRestartGameEvent()
    {
    }

    public void OnStartGameEvent()
    {
    }

    public void OnStartScreenEnter()
    {
    }

    public void OnRoundEndEvent()
    {
		// In freakout mode a finished round reads "Success" instead of "Round Over".
		if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
		{
				m_MessageText.text = m_Success;
		}
		else
		{
        	m_MessageText.text = m_RoundEnd;
		}
		
        m_MessageText.renderer.enabled = true; // Hide/Show Message

        ZDelayedEvent.CreateDelayedEvent(gameObject, new DelayedEvent.PlayerEvent(HideMessage), 2, true, 1);
    }

    public void OnGameEndEvent()
    {

		// Freakout shows "Failure" when the game ends with fewer rounds than m_FreakoutMaxRounds.
		// Paint mode shows "Success" once the round number reaches the number of paint patterns,
		// and shows "Game Over" before that.
		if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT) && ZGameStateManager.m_InstanceRef.GetTotalRounds() < ZGameStateManager.m_FreakoutMaxRounds)
		{
			m_MessageText.text = m_Failure;
		}
        else if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.PAINT)
        {
			if(ZGameStateManager.m_InstanceRef.GetRoundNumber() >= (ZGameStateManager.m_InstanceRef.GetTotalPaintPatterns() ) )
			{
	            m_MessageText.text = m_Success;
			}
			else
			{
	            m_MessageText.text = m_GameEnd;
			}
        }
        else
        {
            m_MessageText.text = m_GameEnd;
        }

        m_MessageText.renderer.enabled = true;

        	ZDelayedEvent.CreateDelayedEvent(gameObject, new DelayedEvent.PlayerEvent(HideMessage), 3, true, 1);
    }

    public void OnStartRoundEvent()
    {
    }

    public void HideMessage()
    {
        m_MessageText.renderer.enabled = false;
    }
}
