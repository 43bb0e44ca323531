using UnityEngine;


/// <summary>
/// Handles activating the jump node on the player on entering the trigger
/// Activates the jump left image in the GUI system
/// </summary>
[AddComponentMenu("Zombie/Trigger/Jump Node Left")]
public class ZJumpLeftTriggerBehaviour : MonoBehaviour
{
	public GameObject m_Dest;
	//Called when something collides with this trigger		
	void OnTriggerEnter(Collider other)
	{
		//Filter any tagged objects we dont care about
		if (other.gameObject.tag == "Player")
		{
			//Get Player script and send message that the player has been hit
			ZInputControllerBehaviour player = (ZInputControllerBehaviour)other.gameObject.GetComponent("ZInputControllerBehaviour");
			if (player)
			{	
				player.OnEnterJumpLeftVolume(m_Dest);
			}
		}
	}
}

/// <summary>
/// Handles activating the jump node on the player on entering the trigger
/// Activates the jump right image in the GUI system
/// </summary>
[AddComponentMenu("Zombie/Trigger/Jump Node Right")]
public class ZJumpRightTriggerBehaviour : MonoBehaviour
{
	public GameObject m_Dest;
	//Called when something collides with this trigger		
	void OnTriggerEnter(Collider other)
	{
		//Filter any tagged objects we dont care about
		if (other.gameObject.tag == "Player")
		{
			//Get Player script and send message that the player has been hit
			ZInputControllerBehaviour player = (ZInputControllerBehaviour)other.gameObject.GetComponent("ZInputControllerBehaviour");
			if (player)
			{	
				player.OnEnterJumpRightVolume(m_Dest);
			}
		}
	}
}
