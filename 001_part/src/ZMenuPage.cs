using UnityEngine;
/// <summary>
/// Just a quick way to handle our info screen during gameplay for both in game and other screens
/// </summary>
public class ZMenuPage : MonoBehaviour
{
	
	public GameObject VictoryScreen;
	
	void Start()
	{
		if (VictoryScreen)
		{
			VictoryScreen.SetActiveRecursively(false);
		}
	}
	
	public void Hide()
	{
		ZTween.MoveAdd(gameObject, new Vector3(0.0f, 0.0f, -20.0f), 1.0f, 0.0f);
		
		if (VictoryScreen)
		{
			VictoryScreen.SetActiveRecursively(false);
		}
	}
	
	public void Show()
	{
		ZTween.MoveAdd(gameObject, new Vector3(0.0f, 0.0f, 20.0f), 1.0f, 0.0f);
		
		if (VictoryScreen)
		{
			VictoryScreen.SetActiveRecursively(true);
		}
	}
	
	void OnRestart()
	{
		ZGameStateManager.m_InstanceRef.ResetGame();
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		Application.LoadLevel("Loading");
	}
}
