/*
 * Toggles game time between stopped (scale 0) and normal (scale 1) whenever the mobile swipe
 * events include the select button.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Input/Pause")]
public class ZPauseGameBehaviour : MonoBehaviour
{
	private bool m_PausedGameTime = false;
	
	void Update()
	{
		uint buttons = ZMobileInputManager.m_InstanceRef.GetSwipeEvents();
		if ((buttons & (uint)ZJoystickEvent.DigitalButtons.eSelect) > 0u)
		{
			m_PausedGameTime = !m_PausedGameTime;
			ZGameStateManager.m_InstanceRef.SetTimeScale(m_PausedGameTime ? 0.0f : 1.0f);
		}
	}
}
