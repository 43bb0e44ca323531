/*
 * On start, passes the same chosen level type to the manager as both the level type and the
 * trolley type.
 */
using UnityEngine;

public class ZSetLevelType : MonoBehaviour
{
	public ZGameStateManager.LevelType m_LevelType;
	
	// Use this for initialization
	void Start()
	{
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)m_LevelType);
		ZGameStateManager.m_InstanceRef.SetTrolleyType((uint)m_LevelType);
	}
}
