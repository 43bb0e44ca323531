/*
 * Counts down the shared death timer held in ZGameStateManager while a round or game is running.
 * It registers as a game state listener in Start and seeds the timer. The start events enable the
 * countdown, and the end, restart and start-screen events stop it.
 */
using UnityEngine;
 
[AddComponentMenu("Zombie/Timer/Death")]
public class ZDeathTimerBehaviour : MonoBehaviour, ZIGameStateListener 
{
    public GameObject m_Player;
    public float m_TimeToLive = 120.0f;// The player's remaining life
     
    bool m_bShouldUpdate = false;

    public void OnStartRoundEvent()
    {
        m_bShouldUpdate = true;
    }

    public void OnRestartGameEvent()
    {
        m_bShouldUpdate = false;
        // A restart also refills the timer to m_TimeToLive.
        ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer(m_TimeToLive);
    }

    public void OnStartGameEvent()
    {
        m_bShouldUpdate = true;
    }

    public void OnStartScreenEnter()
    {
        m_bShouldUpdate = false;
    }
    public void OnRoundEndEvent() 
    {
        m_bShouldUpdate = false;
    }
    public void OnGameEndEvent()
    {
        m_bShouldUpdate = false;
    }
 
	// Use this for initialization
    void Start()
    {
        ZGameStateManager.m_InstanceRef.Register(this);
        ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer(m_TimeToLive);
    }
	
	// Update is called once per frame
    void Update()
    {
        if (m_bShouldUpdate)
        {
            float timeRemaining = ZGameStateManager.m_InstanceRef.GetTimeRemainingDeathTimer();

            // Scaled by the manager's time scale, so slowed game time drains the timer more
            // slowly; nothing here stops it at zero.
            timeRemaining -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();

            ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer(timeRemaining);
        }
    }
}
