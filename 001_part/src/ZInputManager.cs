/*
 * Keeps one shared set of four controller slots. Each slot holds either a human controller, whose
 * mapped keys, analog stick and triggers are polled into a button bitmask, or an AI controller
 * that is asked to compute its own movement. PollingSample refreshes every slot,
 * GetJoyStickButtons reads the resulting bitmask and Reset clears it. The Initialize methods
 * replace slot objects, so a layout given to SetMapping applies only to the instances present when
 * it is called.
 */
using UnityEngine;

public class ZInputManager
{
	private static readonly ZInputManager		m_Instance = new ZInputManager();
	private ZInputManager()
	{
		Init();
	}
	
	/// <summary>
	/// The m_Joysticks field initializer has already run when the constructor calls this, so the
	/// array exists to be filled. m_ActiveJoysticks keeps these first four instances; slots
	/// replaced later in m_Joysticks are not copied into it.
	/// </summary>
	private void Init() 
	{
		for(uint i = 0; i < m_Joysticks.Length; i++)
		{
			m_Joysticks[i] = new ZJoystickInstance(i);
		}
		
		m_ActiveJoysticks = new ZJoystickInstance[MAX_JOYSTICKS];
		
		m_ActiveJoysticks[0] = m_Joysticks[0];
		m_ActiveJoysticks[1] = m_Joysticks[1];
		m_ActiveJoysticks[2] = m_Joysticks[2];
		m_ActiveJoysticks[3] = m_Joysticks[3];
		
	}
	
	public void Reset()
	{
		for (int i = 0; i < m_Joysticks.Length; i++)
		{
			m_Joysticks[i].m_Event.m_ButtonPress = 0;
		}
	}
	
	public uint GetJoyStickButtons(uint joystickId)
	{
		return m_Joysticks[joystickId].m_Event.m_ButtonPress;
	}
	
	/// <summary>
	/// Sets bitv in flag on the frame the key goes down and clears it on the frame it goes up,
	/// leaving it unchanged otherwise. The OR then XOR clears the bit whatever its prior state:
	/// flag 5 with bitv 4 gives 5, then 1.
	/// </summary>
	private bool PollingButton(string button, uint bitv, ref uint flag)
	{
		bool retVal = false;		
		if(Input.GetKeyDown(button))
		{	
			
			flag |= bitv;
		}
		else if (Input.GetKeyUp(button))
		{			
			flag |= bitv;
			flag = flag ^ bitv;
		}
		
		return retVal;
	}
	
	/// <summary>
	/// Turns the axes named like joyX1 and joyY1 (for slot 0) into opposed digital stick bits. Past
	/// the 0.8 dead zone, one direction is set and its opposite cleared: an X of -0.9 sets left,
	/// while 0.5 clears both.
	/// </summary>
	private void PollingAnalogStick(uint joyIndex)
	{
		ZJoystickInstance joystick = m_Joysticks[joyIndex];
		
		string AnalogStickX = "joyX" + (joyIndex + 1);
		string AnalogStickY = "joyY" + (joyIndex + 1);
		
		if (Input.GetAxis(AnalogStickX) < -MOVE_TOLERANCE) // left
		{
			joystick.m_Event.m_ButtonPress |= (uint)ZJoystickEvent.DigitalButtons.eLeftStickLeft;
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickRight;
		} 
		else if (Input.GetAxis(AnalogStickX) > MOVE_TOLERANCE) // right
		{
			joystick.m_Event.m_ButtonPress |= (uint)ZJoystickEvent.DigitalButtons.eLeftStickRight;
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickLeft;
		}
		else
		{
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickLeft;
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickRight;
		}
		
		if (Input.GetAxis(AnalogStickY) < -MOVE_TOLERANCE) // down
		{
			joystick.m_Event.m_ButtonPress |= (uint)ZJoystickEvent.DigitalButtons.eLeftStickDown;
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickUp;
		} 
		else if (Input.GetAxis(AnalogStickY) > MOVE_TOLERANCE) // up
		{
			joystick.m_Event.m_ButtonPress |= (uint)ZJoystickEvent.DigitalButtons.eLeftStickUp;
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickDown;
		}
		else
		{
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickUp;
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eLeftStickDown;
		}
		
	}
	
	private void PollingTrigger(uint joyIndex)
	{
		ZJoystickInstance joystick = m_Joysticks[joyIndex];
		
		string rightTrigger = "Trig" + (joyIndex + 1);
		string leftTrigger = "RTrig" + (joyIndex + 1);
			
		float inputRight = Input.GetAxis(rightTrigger);
		
		if (Input.GetAxis(leftTrigger) != 0)
		{
			joystick.m_Event.m_ButtonPress |= (uint)ZJoystickEvent.DigitalButtons.eShoulderRight;
		} 
		else
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eShoulderRight;
		
		if (inputRight < 0.0f) 
		{
			joystick.m_Event.m_ButtonPress |= (uint)ZJoystickEvent.DigitalButtons.eShoulderLeft;
		}
		else
			joystick.m_Event.m_ButtonPress &= (uint)~ZJoystickEvent.DigitalButtons.eShoulderLeft;
	}
	
	public string FindInputStringForButton(uint joystickId, ZJoystickEvent.DigitalButtons button) 
	{		
		string retVal = null;
		
		ZJoystickInstance joystick = m_Joysticks[joystickId];
		
		// Linear search over the mapping. Setting i to the length ends the loop at the first
		// match, and null comes back if no entry carries that bit.
		for(uint i = 0; i < joystick.m_JoystickMapping.Length; ++i)
		{
			if((uint)button == joystick.m_JoystickMapping[i].m_Bit)
			{
				retVal = joystick.m_JoystickMapping[i].m_Name;
				i = (uint)joystick.m_JoystickMapping.Length;
			}
		}
		return retVal;
	}
	
	public void InitializeAiController(uint id, ZPlayerStateBehaviour player)
	{
		ZFrogAIPlayer aiInstance = new ZFrogAIPlayer(id);
		
		aiInstance.Initialize(player);
		
		// store the ai controller
		m_Joysticks[id] = aiInstance;
	}
	
	public void InitializePlayerController(uint id)
	{
		m_Joysticks[id] = new ZJoystickInstance(id);
		// hardcoded to Xbox mapping
		m_Joysticks[id].SetMapping("PC_Xbox");
	}
	
	public void InitializeAllToPlayer()
	{
		for(int i = 0; i < m_Joysticks.Length; i++)
		{	
			InitializePlayerController((uint)i);
		}
	}
	
	public void PollingSample()
	{	
		for(uint i = 0; i < m_Joysticks.Length; i++)
		{	
			ZJoystickInstance controller = m_Joysticks[i];
			
			if(controller.m_Ai == false)
			{
				// player
				for(uint j = 0; j < controller.m_JoystickMapping.Length; j++)
				{
					PollingButton(controller.m_JoystickMapping[j].m_Name, controller.m_JoystickMapping[j].m_Bit, ref controller.m_Event.m_ButtonPress);
				}
				
				// and polling analog
				PollingAnalogStick(i);
				PollingTrigger(i);
			}
			else
			{	
				// ai
				ZFrogAIPlayer instance = (ZFrogAIPlayer)controller;
				instance.CalculateMovement();
				
				// m_AiIndex steps once per AI slot polled and wraps to 0 at the game state's AI
				// count.
				m_AiIndex++;
				if (m_AiIndex >= ZGameStateManager.m_InstanceRef.GetNumAi())
					m_AiIndex = 0;
			}
		}
	}
	
	public bool IsAi(uint joystickId)
	{
		return m_Joysticks[joystickId].m_Ai;
	}
	
	public static ZInputManager m_InstanceRef
	{
		get
		{
			return m_Instance;
		}
	}
	
	public void SetMapping(string layout)
	{
		for(uint i = 0; i < m_Joysticks.Length; i++)
		{
			m_Joysticks[i].SetMapping(layout);
		}
	}
	
	private int								m_AiIndex;
	
	// analog stick dead zone
	private const float						MOVE_TOLERANCE = 0.8f;
	
	// CAP
	private const uint						MAX_JOYSTICKS = 4;
	/// <summary>
	/// Sized by MAX_JOYSTICKS; Init and the copies of slots 0 to 3 into m_ActiveJoysticks depend on
	/// it holding four slots.
	/// </summary>
	private ZJoystickInstance[] 			m_Joysticks = new ZJoystickInstance[MAX_JOYSTICKS];
	
	// ACTIVE
	private ZJoystickInstance[] 			m_ActiveJoysticks;
}
