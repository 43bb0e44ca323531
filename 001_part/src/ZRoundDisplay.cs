/*
 * Shows the upcoming round number as one more than the manager's total rounds. It is set at start,
 * then refreshed on game restart and at each round start through the game-state listener
 * callbacks.
 */
using UnityEngine;

public class ZRoundDisplay : MonoBehaviour, ZIGameStateListener
{
    public TextMesh m_RoundText;

	// Use this for initialization
	void Start () 
	{
		if(!m_RoundText)
        {
            m_RoundText = GetComponentInChildren<TextMesh>();
        }
		
		SetRoundDisplay();
		ZGameStateManager.m_InstanceRef.Register(this);
	}
	
    public void OnRestartGameEvent()
    {
		SetRoundDisplay();
    }

    public void OnStartGameEvent() { }
    public void OnStartScreenEnter() { }
    public void OnRoundEndEvent() { }

    public void OnStartRoundEvent()
    {
		SetRoundDisplay();        
    }

    public void OnGameEndEvent() { }

	public void SetRoundDisplay()
	{
		// A total of 0 shows "1" and a total of 4 shows "5".
		m_RoundText.text = (ZGameStateManager.m_InstanceRef.GetTotalRounds() + 1).ToString();
	}
}
