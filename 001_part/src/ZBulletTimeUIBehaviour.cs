/*
 * Shows one clock and hand for each bullet-time slot of the registered player, up to three. Update
 * acts only when the player's count differs from the cached one: it hides all six renderers and
 * then re-enables those below the count, so 2 slots show clocks A and B.
 */
using UnityEngine;

[AddComponentMenu("Zombie/UI/BulletTime UI Clocks")]
public class ZBulletTimeUIBehaviour : MonoBehaviour
{
	public ZPlayerStateBehaviour m_Controller;
	
	public MeshRenderer m_ClockA;
	public MeshRenderer m_ClockB;
	public MeshRenderer m_ClockC;

	public MeshRenderer m_ClockHandA;
	public MeshRenderer m_ClockHandB;
	public MeshRenderer m_ClockHandC;
	
	/// <summary>
	/// Because this starts at 3, nothing is refreshed until the player's count differs from 3, so
	/// the scene's own renderer states stand until then.
	/// </summary>
	uint m_Slots = 3;
	

	public void Register(GameObject gobj)
	{
		if (gobj)
		{
			m_Controller = gobj.GetComponent<ZPlayerStateBehaviour>();
		}
	}

	void Update()
	{
		if (m_Controller && m_Controller.m_BulletTimeSlots != m_Slots)
		{
			m_Slots = m_Controller.m_BulletTimeSlots;
	
			m_ClockA.renderer.enabled = false;
			m_ClockHandA.renderer.enabled = false;
	
			m_ClockB.renderer.enabled = false;
			m_ClockHandB.renderer.enabled = false;
	
			m_ClockC.renderer.enabled = false;
			m_ClockHandC.renderer.enabled = false;
	
			if(m_Slots> 0)
			{
				m_ClockA.renderer.enabled = true;
				m_ClockHandA.renderer.enabled = true;
			}
			if(m_Slots> 1)
			{
				m_ClockB.renderer.enabled = true;
				m_ClockHandB.renderer.enabled = true;
			}
			if(m_Slots> 2)
			{
				m_ClockC.renderer.enabled = true;
				m_ClockHandC.renderer.enabled = true;
			}
		}
		
	}
	
	// Use this for initialization
	void Start ()
	{	
		
	}

}
