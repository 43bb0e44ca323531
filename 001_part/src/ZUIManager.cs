/*
 * Holds a single shared score, time scale and test value. The instance is created by the static
 * constructor and reached through m_InstanceRef.
 */
using UnityEngine;

public class ZUIManager
{
	
	private uint m_TestValue;
	private uint m_Score;
	private static readonly ZUIManager m_Instance;
	
	private float m_TimeScale = 1.0f;
	
	private ZUIManager () {}
	
	static ZUIManager ()
	{
		m_Instance = new ZUIManager();
		
	}

	
	public static ZUIManager m_InstanceRef
	{
		get
		{
			return m_Instance;
		}
	}
	
	public void SetTimeScale(float ts)
	{
		m_TimeScale = ts;
	}
	public float GetTimeScale()
	{
		return m_TimeScale;
	}
	
	public void AddToScore(uint u)
	{
		// The score is a uint, so in the default unchecked context it wraps past uint.MaxValue.
		m_Score += u;
	}
	
	public uint GetScore()
	{
		return m_Score;
	}

	public void SetTestValue(uint u)
	{
		m_TestValue = u;
	}
	
	public uint GetTestValue()
	{
		return m_TestValue;
	}
	
}
