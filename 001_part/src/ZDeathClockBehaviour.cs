/*
 * Shows the death timer in whole seconds, with one digit material per renderer. Each LateUpdate
 * clamps the time at zero, truncates it, blanks all seven renderers and sets materials from the
 * left, so 42.7 becomes m_Digits[4] followed by m_Digits[2].
 */
using UnityEngine;

[AddComponentMenu("Zombie/UI/Death Clock")]
public class ZDeathClockBehaviour : MonoBehaviour
{
	public Renderer[] m_Text;
	public Material m_DigitNone;
	public Material[] m_Digits;
	
	void LateUpdate()
	{
		float counter = ZGameStateManager.m_InstanceRef.GetTimeRemainingDeathTimer();
		if(counter < 0.0f)
		{
			counter = 0.0f;
		}
		SetString(((uint)counter).ToString());
	}

	void SetString(string s)
	{
		for (uint i = 0; i < 7; i++)
			m_Text[i].material = m_DigitNone;
		for (uint i = 0, len = (uint)s.Length; i < len; i++)
		{
			string t = string.Empty;
			t += s[(int)i];
			uint n = uint.Parse(t);
			m_Text[i].material = m_Digits[n];
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		for (uint i = 0; i < 7; i++)
			m_Text[i].material = m_DigitNone;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
