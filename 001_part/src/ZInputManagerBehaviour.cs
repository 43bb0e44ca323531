using UnityEngine;

[AddComponentMenu("Zombie/Input/Input Manager Interface")]
public class ZInputManagerBehaviour : MonoBehaviour 
{
	// layout mapping ~ serialize in editor
	public string							m_Mapping = "PC_DualShock3";
	
	void Awake () 
	{		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		ZMobileInputManager.m_InstanceRef.UpdateMobileInput();
	}
}
