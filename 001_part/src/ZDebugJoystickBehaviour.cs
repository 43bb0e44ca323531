/*
 * Every frame checks buttons 0 to 19 on joysticks 1 to 4 by their input names and, in debug builds
 * only, logs each one that is held down.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Debug/Joystick Buttons")]
public class ZDebugJoystickBehaviour : MonoBehaviour
{
	private void Update()
	{
		JoystickDebug();
	}
	
	private void JoystickDebug()
	{
		for (int joystick = 1; joystick <= 4; ++joystick)
		{
			for (int button = 0; button < 20; ++button)
			{
				string buttonString = "joystick " + joystick + " button " + button;
				
				if (Input.GetKey(buttonString))
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log(buttonString);
					}
				}
			}
		}
	}
}
