using UnityEngine;

public class ZLoadScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		ZGameStateManager.m_InstanceRef.LoadAsync();
	}
}
