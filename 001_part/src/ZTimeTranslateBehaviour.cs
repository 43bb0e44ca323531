/*
 * Moves the object by (m_X, m_Y, m_Z) units per second in local space. The movement is scaled by
 * ZGameStateManager's global time scale and by m_LocalTimeScale.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Motor/TimeTranslate")]
public class ZTimeTranslateBehaviour : MonoBehaviour {
    
	public float m_X;
	public float m_Y;
	public float m_Z = 0.0f;
	public float m_LocalTimeScale = 1;
	
    void Start () 
   	{	    
   	}
	
	void LastUpdate()
	{
		ZGameStateManager.m_InstanceRef.SetTimeScale(1f);
	}
	
	void Update () 
	{
		float timeScale = ZGameStateManager.m_InstanceRef.GetTimeScale();
		
		float translate = (timeScale * m_LocalTimeScale) * Time.deltaTime;
		
		transform.Translate(
							(m_X * translate),
							(m_Y * translate),
							(m_Z * translate));
	}

}
