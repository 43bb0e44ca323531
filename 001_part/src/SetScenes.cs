/*
 * On start, registers the inspector's scene names with the game manager for the Contra, EightBit
 * and Tron level types, keyed by their enum values cast to uint.
 */
using UnityEngine;

public class SetScenes : MonoBehaviour
{
	public string m_Contra;
	public string m_Ddr;
	public string m_EightBit;
	public string m_NextGen;
	public string m_Tron;
	
	// Use this for initialization
	void Start()
	{
		ZGameStateManager.m_InstanceRef.SetScene((uint)ZGameStateManager.LevelType.CONTRA, m_Contra);
		ZGameStateManager.m_InstanceRef.SetScene((uint)ZGameStateManager.LevelType.EIGHT_BIT, m_EightBit);
		ZGameStateManager.m_InstanceRef.SetScene((uint)ZGameStateManager.LevelType.TRON, m_Tron);
	}
}
