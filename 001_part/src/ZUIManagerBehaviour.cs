using UnityEngine;

[AddComponentMenu( "Game/State/UIManagerBehaviour" )]
public class ZUIManagerBehaviour : MonoBehaviour 
{
	public uint m_TestValue;
	private uint m_ID;
	private static uint m_Counter = 0;
	
	// Use this for initialization
	private void Start() 
	 {
		m_ID = m_Counter = m_Counter + 1;
		ZUIManager.m_InstanceRef.SetTestValue( m_ID );
	}
	
	// Update is called once per frame
	private void Update () 
	{
	
	}
}
