using UnityEngine;

public class Credit_UI : MonoBehaviour {

	void OnMainMenu()
	{
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		ZGameStateManager.m_InstanceRef.SetLevelType(6); // 6 = main menu
	    Application.LoadLevel("Loading");
	}
}
