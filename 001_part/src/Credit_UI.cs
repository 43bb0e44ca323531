/*
 * Clears game-state listeners, selects the menu level type, then loads the Loading scene.
 */
using UnityEngine;

public class Credit_UI : MonoBehaviour {

	void OnMainMenu()
	{
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.MENU);
	    Application.LoadLevel("Loading");
	}
}
