/*
 * Puts the game in m_EntryState when the object starts. DestroyChain, hooked to the mobile
 * button's press and also callable by a finished title card, switches to m_ExitState and destroys
 * the object.
 */
using UnityEngine;

[AddComponentMenu("Zombie/UI/Destroy Chain Interactive")]
public class ZDestroyChainBehaviour : MonoBehaviour
{
	public ZGameStateManager.GameState m_EntryState = ZGameStateManager.GameState.OVERLAY_SCENE;
	public ZGameStateManager.GameState m_ExitState;
	
	public GameObject m_DestroyButton;

	private uint m_PrevKeys;

	private uint GetButtonPressed()
	{
		return ZInputManager.m_InstanceRef.GetJoyStickButtons(0);
	}
	
	// Use this for initialization
	void Start ()
	{
		ZGameStateManager.m_InstanceRef.SetGameState(m_EntryState);
		
		ZMobileButton button = m_DestroyButton.GetComponent<ZMobileButton>();
		// If the button has no ZMobileButton, only outside calls can end the chain.
		if(button)
		{
			button.m_ButtonPressFunction = DestroyChain;
		}
	}

	public void DestroyChain()
	{
		ZGameStateManager.m_InstanceRef.SetGameState(m_ExitState);
		
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update ()
	{

	}
}
