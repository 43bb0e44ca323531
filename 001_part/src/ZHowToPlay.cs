/*
 * Shows one title card at a time and pages through the cards with the left stick on joystick 0,
 * wrapping at both ends; a held stick turns only one card.
 */
using UnityEngine;


public class ZHowToPlay : MonoBehaviour 
{
	
	public GameObject[] m_TitleCards;
	
	private uint m_Buttons;
	
	private uint m_CurrentCard;
	
	// Use this for initialization
	void Start () 
	{
		
		for (int i = 0; i < m_TitleCards.Length; i++)
		{
			m_TitleCards[i].SetActiveRecursively(false);
		}
		
		m_TitleCards[m_CurrentCard].SetActiveRecursively(true);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// m_Buttons keeps last frame's buttons, so a card changes only on the frame after all
		// buttons were released.
		if (m_Buttons == 0)
		{
			m_Buttons = ZMobileInputManager.m_InstanceRef.GetJoyStickButtons(0);
			// Previous card
			if ((m_Buttons & (uint)ZJoystickEvent.DigitalButtons.eLeftStickLeft) != 0)
			{
				m_TitleCards[m_CurrentCard].SetActiveRecursively(false);
				
				if(m_CurrentCard == 0)
				{
					// Going left from card 0 wraps to the last card, e.g. with 3 cards it becomes
					// 2.
					m_CurrentCard = (uint)(m_TitleCards.Length - 1);
				}
				else
				{
					m_CurrentCard--;
				}
				
				m_TitleCards[m_CurrentCard].SetActiveRecursively(true);
				
				
			}
			// Next card
			else if ((m_Buttons & (uint)ZJoystickEvent.DigitalButtons.eLeftStickRight) != 0)
			{
				m_TitleCards[m_CurrentCard].SetActiveRecursively(false);
				
				if(m_CurrentCard == (m_TitleCards.Length - 1))
				{
					m_CurrentCard = 0;
				}
				else
				{
					m_CurrentCard++;
				}
				
				m_TitleCards[m_CurrentCard].SetActiveRecursively(true);
			}
			
		}
		else
		{
			m_Buttons = ZMobileInputManager.m_InstanceRef.GetJoyStickButtons(0);
		}
	}
}
