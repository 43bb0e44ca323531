/*
 * Cycles which of two or three cameras is enabled each time the toggle button is released.
 * m_CurrentCamera holds the state for the next press.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Camera/Switch Cameras")]
public class ZSwitchCamerasBehaviour : MonoBehaviour
{
	public Camera m_CameraA;
	public Camera m_CameraB;
	public Camera m_CameraC;
	public string m_ToggleButton = "joystick 1 button 8";
	public string m_ToggleButtonPS3 = "joystick 1 button 7";
	public bool m_PC_UsingDualShock3 = false;
	
	uint m_CurrentCamera = 0; 
	
	// Use this for initialization
	void Start ()
	{
		// Without a DualShock 3 on PC the button becomes button 7, and on PS3 the PS3 button
		// overrides both.
		if( !m_PC_UsingDualShock3 )
		{
			m_ToggleButton = "joystick 1 button 7";
		}
		
		if( Application.platform == RuntimePlatform.PS3 )
		{
			m_ToggleButton = m_ToggleButtonPS3;
		}
		
		// Camera A shows first and the state is set to 1, so the first press shows B. The order is
		// A, B, C, A with camera C, or A, B, A without it.
		m_CurrentCamera = 1;
		
		m_CameraA.enabled = true;
		m_CameraB.enabled = false;
		
		if( m_CameraC )
		{
			m_CameraC.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( Input.GetKeyUp( m_ToggleButton ) )
		{
			switch( m_CurrentCamera )
			{
				case 0:
				{
					m_CameraA.enabled = true;
					m_CameraB.enabled = false;
					
					if( m_CameraC )
					{
						m_CameraC.enabled = false;
					}
					
					m_CurrentCamera++;
				}
				break;
				
				case 1:
				{
					m_CameraA.enabled = false;
					m_CameraB.enabled = true;
					
					if( m_CameraC )
					{
						m_CameraC.enabled = false;
					}
					
					m_CurrentCamera++;
					
					if( !m_CameraC ) // don't reset if we are cycling through all 3.
					{
						m_CurrentCamera = 0;
					}
				}
				break;
				
				case 2:
				{
					m_CameraA.enabled = false;
					m_CameraB.enabled = false;
					
					if( m_CameraC )
					{
						m_CameraC.enabled = true;
					}
					
					m_CurrentCamera = 0;
				}
				break;
				
				default:
				{
					m_CurrentCamera = 0;
				}
				break;
			
			}
		}
	}
}
