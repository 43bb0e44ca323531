/*
 * Each frame polls player 0's joystick buttons and, when the select button is released after being
 * held, advances the game to its next round.
 */
#define ZDEBUG

using UnityEngine;
using System.Diagnostics;

public class ZDebugGameplay : MonoBehaviour
{
	private Debugger debug = new Debugger();
	
	private void Update()
	{
		debug.Update();
	}
}

public class Debugger
{
	private uint buttons = 0u;
	private uint prevButtons = 0u;
	private bool m_UpKeyTechnique = false;
	
	/// <summary>
	/// With Conditional, calls to Update are compiled only where ZDEBUG is defined, so the call in
	/// ZDebugGameplay is kept because this file defines it at the top.
	/// </summary>
	[Conditional ("ZDEBUG")]
	public void Update()
	{
		prevButtons = buttons;
		buttons = ZInputManager.m_InstanceRef.GetJoyStickButtons(0u);
		
		if (((uint)ZJoystickEvent.DigitalButtons.eSelect & buttons) > 0u)
		{
			m_UpKeyTechnique = true;
		}
		if (m_UpKeyTechnique && ((uint)ZJoystickEvent.DigitalButtons.eSelect & buttons) == 0u)
		{
			m_UpKeyTechnique = false;
			ZGameStateManager.m_InstanceRef.EnterNextRound();
		}
	}
}
