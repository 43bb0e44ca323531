/*
 * Each frame after updates, shows one player's score by giving each of seven renderers a digit
 * material. All seven are blanked first, so a shorter number leaves no stale digits.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Material/Digit Print")]
public class ZDigitPrintBehaviour : MonoBehaviour 
{	
	public Renderer[] m_Text;
	
	public Material m_DigitNone;
	public Material[] m_Digits;
	public bool m_RightAlign;
	
	public int m_PlayerIndex;
	
	void LateUpdate () 
	{	
		uint val = ZGameStateManager.m_InstanceRef.GetScore(m_PlayerIndex);
		
		SetString (val.ToString());
	}
	
	void SetString(string s)
	{
		for(uint i = 0; i < 7; i++)
		{
			m_Text[i].material = m_DigitNone;
		}
		
		
		if (m_RightAlign)
		{
			uint size = (uint) s.Length;
			
			// Fills from slot 6 leftward, last digit first. Score 305 puts 5 in slot 6, 0 in slot
			// 5 and 3 in slot 4, leaving slots 0 to 3 blank.
			for(uint i = 0, mIndex = 6; i < size; ++i, --mIndex)
			{
				string newString = string.Empty;
				newString += s[(int)size - 1 - (int)i];
				
				uint num = uint.Parse(newString);
				
				m_Text[mIndex].material = m_Digits[num];
			}
		}
		else
		{
			uint size = (uint) s.Length;
			
			for(uint i = 0; i < size; ++i)
			{
				string newString = string.Empty;
				newString += s[(int)i];
				
				uint num = uint.Parse(newString);
				
				m_Text[i].material = m_Digits[num];
			}
		}
	}
	// Use this for initialization
	void Start () 
	{
		for(uint i = 0; i < 7; i++)
		{
			m_Text[i].material = m_DigitNone;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
}
