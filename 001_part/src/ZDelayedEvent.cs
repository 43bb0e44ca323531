/*
 * Helpers that attach a DelayedEvent component to a game object and initialize it with the
 * callback, the delay and the time flag. The second overload also passes a time scale.
 */
using UnityEngine;

public class ZDelayedEvent
{
	public static void CreateDelayedEvent(GameObject gameObject, DelayedEvent.PlayerEvent method, float frameDelay, bool time)
	{
		DelayedEvent de = gameObject.AddComponent<DelayedEvent>();
		de.Initialize(method, frameDelay, time);
	}
	public static void CreateDelayedEvent(GameObject gameObject, DelayedEvent.PlayerEvent method, float frameDelay, bool time, float timeScale)
	{
		DelayedEvent de = gameObject.AddComponent<DelayedEvent>();
		de.Initialize(method, frameDelay, time, timeScale);
	}
}
