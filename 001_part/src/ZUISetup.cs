using UnityEngine;

public class ZUISetup : MonoBehaviour {

	
	// Use this for initialization
	private void Start() {
		ZGameStateManager.m_InstanceRef.SetUIParent(gameObject);
	}
	
}
