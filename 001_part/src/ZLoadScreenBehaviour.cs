using UnityEngine;

public class ZLoadScreenBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		Application.LoadLevel("Loading");
		ZGameStateManager.m_InstanceRef.SetLoadingLevel(false);
	}
}
