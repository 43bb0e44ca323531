/*
 * Bobs an object below its starting local position. (1 + sin t) / 2 runs from 0 to 1, so with
 * m_Depth -0.4 the y offset swings between 0 and -0.4 over about 6.28 game-seconds.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/TurtleDive")]
public class ZTurtleDiveBehaviour : MonoBehaviour
{
	public float m_Depth = -0.4f;
	private float m_Time;
	private Vector3 m_Offset = default(Vector3);
	
	// Use this for initialization
	private void Start()
	{
		m_Offset = base.transform.localPosition;
	}
	
	// Update is called once per frame
	private void LateUpdate()
	{
		Vector3 off = m_Offset;
		m_Time += Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
		off.y += (1.0f + Mathf.Sin(m_Time)) * 0.5f * m_Depth;
		base.transform.localPosition = off;
	}
}
