using UnityEngine;

/// <summary>
/// Start timer for the player to see what people are doing
/// </summary>
public class ZMenuStartTimer : MonoBehaviour 
{
	//When this timer is complete, we start the round for play
	void StartGame()
	{
		this.gameObject.SetActiveRecursively(false);
		
		ZGameStateManager.m_InstanceRef.ExitStartScreen();	
		ZGameStateManager.m_InstanceRef.SetTimeScale(1.0f);
	}
	
	public void Show()
	{
	}
}
