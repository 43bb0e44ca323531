/*
 * Base class for per-mode player rules, bound to one player behaviour by the subclass
 * constructors; OnFinishMove and OnTileCapture do nothing unless overridden.
 */
using UnityEngine;

public abstract class ZGameModeState 
{
	protected ZPlayerStateBehaviour m_PlayerState;

	public abstract void OnStart();
	public virtual void OnFinishMove() { }
    public abstract void OnRestartGame();
    public abstract void OnRestartRound();
    public abstract void OnDeath();
    public abstract void OnPickup(GameObject gobj);
    public virtual void OnTileCapture(GameObject gobj) { }
    public abstract void OnGoal(GameObject gobj);

    protected void CreateDelayedEvent(DelayedEvent.PlayerEvent method, float frameDelay, bool time)
    {
        // Each call attaches a new DelayedEvent component to the player object.
        DelayedEvent de = m_PlayerState.gameObject.AddComponent<DelayedEvent>();
        de.Initialize(method, frameDelay, time);
    }
}
