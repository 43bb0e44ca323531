using UnityEngine;

/// <summary>
/// Handles teleporting and player interaction with this trigger
/// </summary>
[AddComponentMenu("Zombie/Trigger/Teleport Behaviour")]
public class ZTeleportTriggerBehaviour : MonoBehaviour, ZIGameStateListener
{
	//Tag we are watching for
	public string m_Tag;
	
	//Destination we are going to move the player too
	public Transform m_Desitination;

	//
	// Events that this object need to respond too
	//==========================================================================
	public void OnStartRoundEvent()
	{
	}
	
	public void OnRestartGameEvent()
	{
	}
	
	public void OnStartGameEvent()
	{
	}
	
	public void OnStartScreenEnter()
	{
	}
	
	public void OnRoundEndEvent()
	{
		
	}
	
	public void OnGameEndEvent()
	{
		
	}
#region Monobehaviour Methods					
	//
	// Register as a game state listener
	//==========================================================================
	void Start ()
	{
		ZGameStateManager.m_InstanceRef.Register(this);
	}
#endregion
	
	//Called when something collides with this trigger		
	void OnTriggerEnter(Collider other)
	{	
		//Filter any tagged objects we dont care about
		if (other.gameObject.tag == m_Tag && m_Desitination)
		{
			//Get Player script and send message that the player has been hit
			ZPlayerStateBehaviour player = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
			if (player)
			{
				player.OnTeleportEnter(m_Desitination.gameObject);
			}
			else
			{
				other.gameObject.transform.rotation = m_Desitination.transform.rotation;
				other.gameObject.transform.position = m_Desitination.transform.position;
			}
		}
	}
}
