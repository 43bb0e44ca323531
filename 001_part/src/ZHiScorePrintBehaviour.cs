/*
 * Each frame writes the high score's digits, left-aligned from slot 0, as digit materials on
 * m_Text. Only Start blanks all seven slots, so slots past the current digit count keep whatever
 * they last showed.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Material/HiScore Print")]
public class ZHiScorePrintBehaviour : MonoBehaviour 
{	
	public Renderer[] m_Text;
	
	public Material m_DigitNone;
	public Material[] m_Digits;
	
	void LateUpdate () 
	{	
		uint val = ZGameStateManager.m_InstanceRef.GetHighScore();
		
		SetString (val.ToString());
	}
	
	void SetString(string s)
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
