/*
 * Holds a waypoint list with speed, bias and direction settings. It hands agents the next waypoint
 * by stepping an index the caller owns around the list, wrapping at either end.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/PathBehaviour")]
public class ZPathBehaviour : MonoBehaviour
{
	public float m_DefaultSpeed = 3.0f;
	public float m_Bias = 0.025f;
	public Transform[] m_Waypoints;
	public bool m_Reverse;
	
	public void GetBias( ref float bias )
	{
		bias = m_Bias;
	}
	
	public void GetSpeed( ref float speed )
	{
		speed = m_DefaultSpeed;
	}
	
	public bool GetReverse()
	{
		return m_Reverse;
	}
	
	/// <summary>
	/// Steps backward when m_Reverse is set and forward otherwise. With four waypoints, forward
	/// from 3 wraps to 0 and reverse from 0 wraps to 3.
	/// </summary>
	public void GetNextControlPoint2( ref uint currentIndex, ref Transform current )
	{
		if( m_Reverse )
		{
			if( currentIndex > 0 )
			{
				currentIndex--;
			}
			else
			{
				currentIndex = (uint)m_Waypoints.Length-1;
			}
		}
		else
		{
			currentIndex++;
			
			if( currentIndex >= m_Waypoints.Length )
			{
				currentIndex = 0;
			}
		}
		
		current = m_Waypoints[currentIndex];	
	}
	
	/// <summary>
	/// Always steps forward, whatever m_Reverse holds.
	/// </summary>
	public void GetNextControlPoint( ref uint currentIndex, ref Transform current )
	{
		currentIndex++;
		
		if( currentIndex >= m_Waypoints.Length )
		{
			currentIndex = 0;
		}
		
		current = m_Waypoints[currentIndex];	
	}
	
	public void GetPreviousControlPoint( ref uint currentIndex, ref Transform current )
	{
		if( currentIndex > 0 )
		{
			currentIndex--;
		}
		else
		{
			currentIndex = (uint)m_Waypoints.Length-1;
		}
		
		current = m_Waypoints[currentIndex];
	}
		
	void Start ()
	{
	}
	
	void DefaultBehavior()
	{
	}
}
