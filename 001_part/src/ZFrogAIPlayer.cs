/*
 * The controller of a computer frog: the input managers keep it among their joysticks and call
 * CalculateMovement each frame. It hops toward the pickup last spawned (m_Pickup) and, with none,
 * up the board toward the goals; it lets go between hops as a player does, since the frog only hops
 * again after the buttons are released. A hop into a blocking volume or the water is not taken: a
 * free hop sideways or back is taken instead.
 */
using UnityEngine;

public class ZFrogAIPlayer : ZJoystickInstance
{
	public static GameObject m_Pickup;

	private ZPlayerStateBehaviour m_Player;

	public ZFrogAIPlayer(uint id) : base(id)
	{
		m_Ai = true;
	}

	public void Initialize(ZPlayerStateBehaviour player)
	{
		m_Player = player;
	}

	public void CalculateMovement()
	{
		if (m_Event.m_ButtonPress != 0 || !m_Player)
		{
			m_Event.m_ButtonPress = 0;
			return;
		}

		Vector3 position = m_Player.transform.position;
		Vector3 toTarget = m_Pickup ? m_Pickup.transform.position - position : Vector3.forward;
		Vector3 dir;
		ZJoystickEvent.DigitalButtons button;

		if (Mathf.Abs(toTarget.x) > Mathf.Abs(toTarget.z))
		{
			dir = toTarget.x > 0 ? Vector3.right : Vector3.left;
			button = toTarget.x > 0 ? ZJoystickEvent.DigitalButtons.eLeftStickRight : ZJoystickEvent.DigitalButtons.eLeftStickLeft;
		}
		else
		{
			dir = toTarget.z < 0 ? Vector3.back : Vector3.forward;
			button = toTarget.z < 0 ? ZJoystickEvent.DigitalButtons.eLeftStickDown : ZJoystickEvent.DigitalButtons.eLeftStickUp;
		}

		// a hop toward the target that is refused gives way to another one, sideways or back
		if (Refused(position, dir))
		{
			int other = Random.Range(0, 3);
			dir = other == 0 ? Vector3.left : other == 1 ? Vector3.right : Vector3.back;
			button = other == 0 ? ZJoystickEvent.DigitalButtons.eLeftStickLeft : other == 1 ? ZJoystickEvent.DigitalButtons.eLeftStickRight : ZJoystickEvent.DigitalButtons.eLeftStickDown;
			if (Refused(position, dir))
			{
				return;
			}
		}

		m_Event.m_ButtonPress = (uint)button;
	}

	// a hop into a blocking volume or the water
	private static bool Refused(Vector3 position, Vector3 dir)
	{
		return ZTraceWorld.TraceBlockingVolume(ref position, ref dir, 0.75f) || ZTraceWorld.TraceWater(position + dir, Vector3.down, 0.75f);
	}
}
