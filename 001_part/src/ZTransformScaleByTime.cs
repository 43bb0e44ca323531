/*
 * Shrinks the x scale linearly from 1 toward 0 over m_Time seconds, then stops updating; with
 * m_Time 30, x is 0.5 after 15 seconds.
 */
using UnityEngine;

[AddComponentMenu("Zombie/ZTransformScaleByTime")]
public class ZTransformScaleByTime : MonoBehaviour
{
	public float m_Width = 1.0f;
	public float m_Time = 30.0f;
	
	float m_Accum = 0.0f;
	
	// Update is called once per frame
	void Update ()
	{
		m_Accum += Time.deltaTime;
		
		if( m_Time - m_Accum < 0.0f )
		{
			return;
		}
		else
		{
			float f = ( m_Time - m_Accum )/m_Time;
			transform.localScale = new Vector3( f, 1.0f, 1.0f );
		}
	}
}
